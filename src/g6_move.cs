/*
 * Maze in which a placed caterpillar avatar is steered by four buttons. putItemOP places the
 * avatar when the selected item is "g7_s2_毛毛虫", saving the 1-based spot in "hasPutItem". Start
 * restores that spot. isGo marks each segment the avatar passes. A repeated segment sets isErr.
 * enterover, sent by an enter-over trigger child, judges the marked pattern. runErr then resets
 * everything and returns the caterpillar item.
 */
using UnityEngine;

public class g6_move : baseGuizi
{
    public Transform move_shang;
    public Transform move_xia;
    public Transform move_zuo;
    public Transform move_you;
    public Transform avatar;
    public Transform contrl;
    public Transform putItemRoot;
    public Transform trager;
    bool isOver;
    bool isInit;

    Vector3 oldPos;

    public Transform[] lines;

    bool isErr;
    public Transform[] putItems;
    public Vector2[] pos;
    /// <summary>
    /// Fixed at 7. runErr also indexes lines up to this bound, so lines needs at least seven
    /// entries.
    /// </summary>
    bool[] isgos = new bool[7];
    void Start()
    {
        oldPos = avatar.localPosition;
        NewEventInterface.AddOnEvent(move_shang, click, "onPress");
        NewEventInterface.AddOnEvent(move_xia, click, "onPress");
        NewEventInterface.AddOnEvent(move_zuo, click, "onPress");
        NewEventInterface.AddOnEvent(move_you, click, "onPress");
        for (int i = 0; i < putItems.Length; i++)
        {
            NewEventInterface.AddOnEvent(putItems[i], putItemOP, i);
        }
        isInit = true;
        string info = GetOtherInfo("hasPutItem");
        if (info != string.Empty)
        {
            int index = int.Parse(info);
            avatar.localPosition = pos[index-1];
            avatar.gameObject.SetActive(true);
            contrl.gameObject.SetActive(true);
            putItemRoot.gameObject.SetActive(false);
        }

    }

    void putItemOP(Transform tr, object[] obj)
    {
        GameObject _go = gameSceneManager.instance.GetSelectOBJ();
        if (_go != null)
        {
            if (_go.name == "g7_s2_毛毛虫")
            {
                int index = (int)obj[0];
                // Placing at 0 or 2 clears isErr. Other spots leave isErr unchanged.
                if (index == 0 || index == 2)
                {
                    isErr = false;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                // The spot is stored 1-based so that an empty value means nothing has been placed.
                // Start subtracts 1.
                SetOtherInfo("hasPutItem", (index + 1) + "");
                avatar.localPosition = pos[index];
                avatar.gameObject.SetActive(true);
                contrl.gameObject.SetActive(true);
                putItemRoot.gameObject.SetActive(false);
                gameSceneManager.instance.useItem(_go.name, true);
            }

        }
    }


    /// <summary>
    /// Clears all marks and lines, hides the avatar and controls, shows the placement points again,
    /// and disables the four move buttons. It then returns the caterpillar to the inventory and
    /// sends "init" to every child of trager.
    /// </summary>
    void runErr()
    {

        for (int i = 0; i < isgos.Length; i++)
        {
            isgos[i] = false;
            lines[i].gameObject.SetActive(false);
        }
        isErr = false;
        avatar.gameObject.SetActive(false);
        contrl.gameObject.SetActive(false);
        putItemRoot.gameObject.SetActive(true);
        move_shang.GetComponent<NewEventInterface>().desablePress();
        move_xia.GetComponent<NewEventInterface>().desablePress();
        move_zuo.GetComponent<NewEventInterface>().desablePress();
        move_you.GetComponent<NewEventInterface>().desablePress();
        gameSceneManager.instance.getItem(avatar.GetChild(0), "g7_s2_毛毛虫", 1);

        for (int i = 0; i < trager.childCount; i++)
        {
            trager.GetChild(i).gameObject.SendMessage("init");
        }
    }

    public void enterover()
    {
        // Cleared first, so a reload never restores a finished or failed run.
        SetOtherInfo("hasPutItem", string.Empty);
        if (isErr)
        {
            runErr();
        }
        else
        {
            if (lines[0].gameObject.activeSelf && lines[2].gameObject.activeSelf && lines[4].gameObject.activeSelf && lines[6].gameObject.activeSelf)
            {
                bool isCan = true;
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i != 0 && i != 2 && i != 4 && i != 6)
                    {

                        if (lines[i].gameObject.activeSelf)
                        {
                            isCan = false;
                            break;
                        }
                    }

                }
                if (GetCanOp() && isCan)
                {
                    onOpen();
                }
            }

            // Runs after a win as well, so the board always resets at the exit.
            runErr();
        }
    }


    public void isGo(int index)
    {

        if (isgos[index])
        {
            lines[index].gameObject.SetActive(false);
            isgos[index] = false;
            isErr = true;
        }

        else
        {
            isgos[index] = true;
            lines[index].gameObject.SetActive(true);

        }
    }


    void click(Transform tr)
    {
        if (isOver) return;
        if (tr == move_shang)
        {
            move(new Vector3(0, 1, 0));
        }
        else if (tr == move_xia)
        {
            move(new Vector3(0, -1, 0));
        }
        else if (tr == move_zuo)
        {
            move(new Vector3(-1, 0, 0));
        }
        else if (tr == move_you)
        {
            move(new Vector3(1, 0, 0));
        }

    }

    void  move(Vector3  dire)
    {
        // The step is scaled by frame time and half a unit per second. It moves through
        // CharacterController, so colliders block the avatar.
        Vector3 step = dire * Time.deltaTime * 0.5f;
        avatar.GetComponent<CharacterController>().Move(step);
    }
}
