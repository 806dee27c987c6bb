/*
 * Number puzzle with three buttons: clear, multiply by 10, and add 9. The value is kept below
 * 10000 and shown right-aligned across four texts. Reaching 8387 locks input and opens after 0.4
 * seconds if GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;

public class miniGame_8387 : baseGuizi
{

    public Transform deleBtn;
    public Transform mulpit10Btn;
    public Transform add9Btn;

    public Text[] showTexts;

    int cur_value;

    bool isOver;

    void Start()
    {
        NewEventInterface.AddOnEvent(deleBtn, click);
        NewEventInterface.AddOnEvent(mulpit10Btn, click);
        NewEventInterface.AddOnEvent(add9Btn, click);
    }

    void OnEnable()
    {
        base.OnEnable();
    }

    void Awake()
    {
        base.Awake();
    }


    void click(Transform tr)
    {
        if (isOver) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == deleBtn)
        {
            cur_value = 0;
        }
        else if (tr == mulpit10Btn)
        {
            cur_value = cur_value * 10;
        }
        else if (tr == add9Btn)
        {
            cur_value = cur_value + 9;
        }
        show();
    }



    void show()
    {
        // For example, 9999 times 10 gives 99990, which becomes 9990.
        cur_value = cur_value % 10000;
        // Zero is shown as blanks rather than "0".
        string cur_str = cur_value == 0 ? " " : cur_value + "";
        print(cur_str);
        if (cur_str.Length < 4)
        {
            string pad = " ";
            // Left-pads with spaces to four characters, so 81 becomes "  81".
            for (int i = 0, length = 4 - cur_str.Length; i < length; i++)
            {
                cur_str = pad + cur_str;
            }
        }
        char[] nums = cur_str.ToCharArray();
        // nums always has four characters, so showTexts is limited to four entries.
        for (int i = 0; i < showTexts.Length; i++)
        {
            showTexts[i].text = nums[i] + "";
        }
        if (cur_value == 8387)
        {
            // Locked before GetCanOp is checked, so the puzzle stays locked even if it cannot
            // open.
            isOver = true;
            timerManager.GetInstance().addTimer(0.4f, (timerId, obj) =>
            {
                if (GetCanOp())
                {
                    onOpen();
                }
            });
        }
    }
}
