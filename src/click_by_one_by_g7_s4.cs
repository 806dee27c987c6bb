/*
 * Each button in btns cycles a state 0, 1, 2, showing the child named "1" or "2" (state 0 hides
 * all). At the same time, each click's button name is checked against the Answerstr sequence.
 * Start splits the answer, registers Click with each button's index, and allocates cur_values. A
 * wrong click runs init, which resets index and every button's state and visuals. A correct final
 * click schedules onOpen after 0.4 seconds when GetCanOp allows.
 */
using UnityEngine;

public class click_by_one_by_g7_s4 : baseGuizi
{
    /// <summary>
    /// 按顺序点击物品
    /// </summary>
    public Transform[] btns;

    int[] cur_values;
    public string Answerstr;
    string nextNumb;
    int index;

    string[] st;
    bool isOver;
    bool isinit;

    void Start()
    {
        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click, i);
        }
        cur_values = new int[btns.Length];

        isinit = true;
    }

    void init()
    {
        index = 0;
        for (int i = 0; i < btns.Length; i++)
        {
            cur_values[i] = 0;
            for (int j = 0; j < btns[i].childCount; j++)
            {
                btns[i].GetChild(j).gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        base.OnEnable();


        if (isOver) return;

        // OnEnable runs before Start on the first enable, when cur_values is still null, so init
        // waits for Start.
        if (!isinit)return;

        init();
    }

    void Click(Transform tr, object[] obj)
    {
        if (isOver) return;
        int btnIndex = (int)obj[0];
        cur_values[btnIndex]++;
        // For example, state 2 becomes 3 and wraps to 0, which leaves all children hidden.
        if (cur_values[btnIndex] > 2)
        {
            cur_values[btnIndex] = 0;
        }
        for (int i = 0; i < btns[btnIndex].childCount; i++)
        {
            btns[btnIndex].GetChild(i).gameObject.SetActive(false);
        }
        if (cur_values[btnIndex] > 0)
        {
            btns[btnIndex].Find(cur_values[btnIndex] + "").gameObject.SetActive(true);
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // check compares the button's GameObject name parsed as an int, not its index in btns.
        if (check(tr.name)) return;
        init();
    }


    bool check(string numb)
    {
        if (int.Parse(st[index]) == int.Parse(numb))
        {
            if (index == st.Length - 1)
            {
                print(11);
                Debug.Log(GetCanOp());
                if (GetCanOp())
                {
                    // isOver is set only inside the delayed callback, together with onOpen. A
                    // final match when GetCanOp is false returns false, which resets the sequence.
                    timerManager.GetInstance().addTimer(0.4f, (timerId, obj) =>
                    {
                        onOpen();
                        isOver = true;
                    });
                    return true;
                }
                return false;
            }
            index++;
            return true;

        }
        return false;
    }

}
