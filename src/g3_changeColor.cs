/*
 * Runs a ball-recolouring machine. Four digit buttons form a code that picks a light colour. A
 * ball from the inventory goes into put, okClick turns it into a ball of the current colour in
 * get, and getClick returns that ball to the inventory. The two slots are saved through
 * SetOtherInfo as "put,get", each part a ball name or empty, and are restored in Start. OtherCheck
 * is called once four swaps have happened during the component's lifetime.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g3_changeColor : baseGuizi
{
    public Transform light, put, get, getShow;
    public Transform okBtn;

    public Transform[] btns;


    /// <summary>
    /// Counts swaps since this component was created; it is not part of the saved "changeColor"
    /// string.
    /// </summary>
    int count = 0;
    bool swapping = false;
    int[] digits = new int[] { 0, 0, 0, 0 };
    /// <summary>
    /// Name of the ball okClick will produce, rewritten by changeLight; white is also what
    /// lightCheck picks when no code matches.
    /// </summary>
    string ball = "g3_whiteBall";

    void Start()
    {
        string s = GetOtherInfo("changeColor",",",-1,-1);
        // The default "," splits into two empty strings, so nothing is shown until a ball has been
        // saved in a slot.
        string[] ss = s.Split(',');
        if (ss[0] != string.Empty)
        {
            put.Find(ss[0]).gameObject.SetActive(true);
        }
        if (ss[1] != string.Empty)
        {
            get.Find(ss[1]).gameObject.SetActive(true);
        }
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], numClick, i);
        }
        NewEventInterface.AddOnEvent(put, putClick);
        NewEventInterface.AddOnEvent(get, getClick);
        NewEventInterface.AddOnEvent(okBtn, okClick);
    }

    //点击数字
    void numClick(Transform go, object[] obj)
    {
        int id = (int)obj[0];
        // Each press cycles the digit from 0 up to 9 and back to 0; for example, 9 becomes 0.
        if (digits[id] != 9)
        {
            digits[id]++;
        }
        else
        {
            digits[id] = 0;
        }
        btns[id].Find("Text").GetComponent<Text>().text = digits[id].ToString();
        lightCheck();
    }

    //将左侧球放入右侧
    void putClick(Transform go)
    {
        GameObject obj = gameSceneManager.instance.GetSelectOBJ();
        if (obj == null)
            return;
        // Only one ball may be in the machine at a time, whether it is waiting in put or finished
        // in get.
        if (hasChildShow(get) != null || hasChildShow(put) != null)
        {
            return;
        }
        string key = obj.name + saveOpenInfoKey;
        string ballName = string.Empty;
        // Inventory names carry a copy suffix (getClick adds 1 to 4), so the ball type is found by
        // substring.
        if (obj.name.Contains("g3_whiteBall"))
        {
            ballName = "g3_whiteBall";
        }
        else if (obj.name.Contains("g3_greenBall"))
        {
            ballName = "g3_greenBall";
        }
        else if (obj.name.Contains("g3_blueBall"))
        {
            ballName = "g3_blueBall";
        }
        else if (obj.name.Contains("g3_redBall"))
        {
            ballName = "g3_redBall";
        }
        else if (obj.name.Contains("g3_yellowBall"))
        {
            ballName = "g3_yellowBall";
        }
        else
        {
            return;
        }
        GameObject clone = put.Find(ballName).gameObject;
        clone.SetActive(true);

        Image im = clone.GetComponent<Image>();
        im.DOFade(0, 0);
        put.Find(ballName).DOScale(0, 0);

        // The slot ball starts at zero scale and alpha and pops in over 0.3 s.
        put.Find(ballName).DOScale(1, 0.3f).SetEase(Ease.OutBack);
        im.DOFade(1, 0.3f);

        gameSceneManager.instance.useItem(obj.name, true);
        SQLManager.GetInstance().ChangePutItemState(key, LevelInGame, sceneInGame, true);

        SetOtherInfo("changeColor",ballName+",",-1,-1);
    }
    //从右边拿出
    void getClick(Transform go)
    {
        GameObject obj = hasChildShow(get);
        if (obj == null)
            return;
        ArrayList inventory = SQLManager.GetInstance().GetInventory();
        int[] takenCopies = new int[4] { 0, 0, 0, 0 };
        for (int n = 0; n < inventory.Count; n++)
        {
            string name = (string)inventory[n];
            if (name.Contains(obj.name))
            {
                // Expects each matching inventory name to end in a digit from 1 to 4, and marks
                // that copy as taken. Example: holding g3_redBall1 and g3_redBall3 gives
                // [1,0,1,0], so the ball comes back as g3_redBall2; with all four held, nothing
                // happens.
                takenCopies[int.Parse(name.Substring(name.Length - 1, 1)) - 1] = 1;
            }
        }
        for (int n = 0; n < takenCopies.Length; n++)
        {
            if (takenCopies[n] == 0)
            {
                obj.SetActive(false);
                gameSceneManager.instance.getItem(getShow.Find(obj.name), obj.name + (n + 1), 1);
                SQLManager.GetInstance().ChangeGetItemState(obj.name + (n + 1), LevelInGame, true);

                SetOtherInfo("changeColor", ",",-1,-1);
                return;
            }
        }
    }
    //最终确认，交换
    void okClick(Transform go)
    {
        // Needs a ball in put, an empty get, and no swap already running.
        if (swapping || hasChildShow(put) == null || hasChildShow(get) != null)
            return;
        swapping = true;
        count++;
        //交换
        GameObject putObj = hasChildShow(put);
        GameObject getObj = get.Find(ball).gameObject;

        Image putImg = putObj.GetComponent<Image>();
        Image getImg = getObj.GetComponent<Image>();

        Sequence seq = DOTween.Sequence();
        seq.Append(putImg.DOFade(0, 1));
        // At the halfway point the put ball is hidden and its alpha reset for its next use, and
        // the get ball is shown transparent before fading in. swapping is cleared here, before
        // that fade ends.
        seq.AppendCallback(() =>
        {
            putObj.SetActive(false);
            putImg.color = new Color(1, 1, 1, 1);
            getImg.color = new Color(1, 1, 1, 0);

            getObj.SetActive(true);
            swapping = false;
        });
        seq.Append(getImg.DOFade(1, 1));

        // Saved immediately, not after the animation, as an empty put and the new ball in get.
        SetOtherInfo("changeColor",","+getObj.name,-1,-1);

        if (count >= 4)
        {
            OtherCheck();
        }
    }

    //颜色检测
    void lightCheck()
    {
        // Digits are compared in button order; any other combination lights white.
        if (digits[0] == 8 && digits[1] == 3 && digits[2] == 4 && digits[3] == 7)
        {
            changeLight("green");
        }
        else if (digits[0] == 1 && digits[1] == 3 && digits[2] == 2 && digits[3] == 2)
        {
            changeLight("blue");
        }
        else if (digits[0] == 4 && digits[1] == 5 && digits[2] == 6 && digits[3] == 9)
        {
            changeLight("red");
        }
        else if (digits[0] == 5 && digits[1] == 6 && digits[2] == 2 && digits[3] == 9)
        {
            changeLight("yellow");
        }
        else
        {
            changeLight("white");
        }
    }

    //颜色改变
    void changeLight(string color)
    {
        for (int i = 0; i < light.childCount; i++)
        {
            light.GetChild(i).gameObject.SetActive(false);
        }
        light.Find(color).gameObject.SetActive(true);

        // Ball names follow the pattern g3_<color>Ball, so each light child name needs a matching
        // child under get.
        ball = "g3_" + color + "Ball";
    }

    /// <summary>
    /// Returns the first active child, or null when every child is hidden.
    /// </summary>
    GameObject hasChildShow(Transform li)
    {
        for (int i = 0; i < li.childCount; i++)
        {
            if (li.GetChild(i).gameObject.activeSelf)
                return li.GetChild(i).gameObject;
        }
        return null;
    }
}
