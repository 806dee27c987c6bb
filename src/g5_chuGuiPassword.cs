/*
 * Works as a digit lock. Each button's Text cycles from 0 to 9, and the new digit is stored in
 * value at the index given by the button's name minus one. A child of shows with the same name
 * flashes, and once value equals answer at every position, OtherCheck runs if GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class g5_chuGuiPassword : baseGuizi
{
    public Transform shows;
    public Transform[] btns;

    public int[] answer;
    int[] value;

    // Use this for initialization
    void Start()
    {
        value = new int[answer.Length];
        for (int i=0;i<btns.Length;i++)
        {
            NewEventInterface.AddOnEvent(btns[i], click);
        }
    }

    void click(Transform go)
    {
        // Button names must parse as "1", "2" and so on, and their text as an integer. For
        // example, button "2" reading 9 becomes 0 and sets value[1] to 0.
        int digit = int.Parse(go.GetComponent<Text>().text);
        if (digit != 9)
        {
            go.GetComponent<Text>().text = (digit + 1).ToString();
            value[int.Parse(go.name) - 1] = digit + 1;
        }
        else
        {
            go.GetComponent<Text>().text = "0";
            value[int.Parse(go.name) - 1] = 0;
        }
        //闪烁
        Image im = shows.Find(go.name).GetComponent<Image>();
        Sequence seq = DOTween.Sequence();
        seq.Append(im.DOFade(1, 0.2f));
        seq.Append(im.DOFade(0, 0.2f));
        
        check();
    }

    void check()
    {
        for (int i=0;i<answer.Length;i++)
        {
            if (value[i] != answer[i])
                return;
        }
        if (GetCanOp())
        {
            OtherCheck();
        }
    }
}
