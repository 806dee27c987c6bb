/*
 * Card flip. Clicking a card in btns hides that card and shows its partner in shows, and restores
 * the previously shown pair, so only one is face up at a time. isLook remembers every card ever
 * viewed. Once all have been seen, each click calls onOpen, without checking GetCanOp.
 */
using UnityEngine;

public class g5_s1_3_fanPaiZi : baseGuizi
{
    public Transform[] btns;
    public Transform[] shows;
    bool[] isLook;
    int cur_show = -1;
    void Start()
    {
        isLook = new bool[btns.Length];
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click, i);
        }
    }

    void OnEnable()
    {
        base.OnEnable();
    }

    void Awake()
    {
        base.Awake();
    }

    void Click(Transform tr, object[] obj)
    {
        if (cur_show != -1)
        {
            shows[cur_show].gameObject.SetActive(false);
            btns[cur_show].gameObject.SetActive(true);
        }
        cur_show = (int)obj[0];
        shows[cur_show].gameObject.SetActive(true);
        btns[cur_show].gameObject.SetActive(false);
        isLook[cur_show] = true;
        for (int i = 0; i < isLook.Length; i++)
        {
            if (!isLook[i])
            {
                return;
            }
        }
        onOpen();
    }


}
