/*
 * Rotating dials. Clicking dial i turns it and every later dial up to index 3 by one step of dushu
 * degrees. start_values holds the current steps and is changed in place. When start_values equals
 * ans_values, the puzzle locks and opens after 0.2 seconds if GetCanOp allows.
 */
using UnityEngine;
using DG.Tweening;

public class g7_s1_10_xiaoyouxi : baseGuizi
{
    public Transform[] btns;
    public int[] start_values;
    public int[] ans_values;
    public float dushu;
    bool isOver;
    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click, i);
        }
        for (int i = 0; i < start_values.Length; i++)
        {
            btns[i].DOLocalRotate(new Vector3(0, 0, start_values[i] * dushu), 0);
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
        if (isOver) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        int _index = (int)obj[0];
        // The bound is fixed at 4. For example, clicking dial 1 turns dials 1, 2 and 3.
        for (int i = _index; i < 4; i++)
        {
            roatTr(i);
        }

        for (int i = 0; i < ans_values.Length; i++)
        {
            if (start_values[i] != ans_values[i])
            {
                return;
            }
        }

        if (GetCanOp())
        {
            isOver = true;
            timerManager.GetInstance().addTimer(0.2f, (timerId, userData) =>
            {
                onOpen();
            });

        }

    }

    void roatTr(int i)
    {

        start_values[i]++;
        // Wraps after a full turn. With dushu 90, step 4 reaches 360 and resets to 0.
        if (start_values[i] * dushu >= 360 || start_values[i] * dushu <= -360)
        {
            start_values[i] = 0;
        }
        btns[i].DOLocalRotate(new Vector3(0, 0, start_values[i] * dushu), 0.2f);
    }
}
