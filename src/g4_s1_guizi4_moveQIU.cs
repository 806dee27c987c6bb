/*
 * Each entry in items has a first child ball that slides to x positions in pos, indexed by
 * cur_values. Clicks make a ball ping-pong across positions 0, 1, 2. Start places the balls from
 * starts, but the click logic begins from cur_values as serialized. When all cur_values equal
 * end_values, the puzzle locks and opens after 0.2 seconds if GetCanOp allows.
 */
using UnityEngine;
using DG.Tweening;

public class g4_s1_guizi4_moveQIU : baseGuizi
{
    public int[] starts;
    bool[] isDown;
    public int[] cur_values;
    public int[] end_values;
    public Transform[] items;
    public float[] pos;
    bool isOver;
    void Start()
    {
        for (int i = 0; i < items.Length; i++)
        {
            NewEventInterface.AddOnEvent(items[i].GetChild(0), click, i);
        }
        for (int i = 0; i < starts.Length; i++)
        {
            // A zero-duration tween places the ball instantly.
            items[i].GetChild(0).DOLocalMoveX(pos[starts[i]], 0, false);
        }
        isDown = new bool[starts.Length];
    }

    void OnEnable()
    {
        base.OnEnable();
    }

    void Awake()
    {
        base.Awake();
    }

    void click(Transform tr, object[] obj)
    {
        if (isOver) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        int _index = (int)obj[0];
        // Starting from 0, successive clicks give 1, 2, 1, 0, 1, 2. Passing 2 flips isDown and
        // sets 1, and passing below 0 flips back and sets 1.
        if (!isDown[_index])
        {
            cur_values[_index]++;
            if (cur_values[_index] > 2)
            {
                isDown[_index] = true;
                cur_values[_index] = 1;
            }
        }
        else
        {
            cur_values[_index]--;
            if (cur_values[_index] < 0)
            {
                isDown[_index] = false;
                cur_values[_index] = 1;
            }
        }
        moveQiu(tr, cur_values[_index]);
    }

    void moveQiu(Transform tr, int index)
    {
        // pos needs at least three entries, for values 0 to 2.
        tr.DOLocalMoveX(pos[index], 0.2f);
        check();
    }

    void check()
    {
        for (int i = 0; i < cur_values.Length; i++)
        {
            if (cur_values[i] != end_values[i])
            {
                return;
            }
        }
        // isOver is set even when GetCanOp is false, which stops further clicks.
        isOver = true;
        if (GetCanOp())
        {
            timerManager.GetInstance().addTimer(0.2f, (timerId, obj) =>
            {
                onOpen();
            });
        }
    }
}
