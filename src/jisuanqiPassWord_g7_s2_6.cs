/*
 * Calculator-style code entry. Click1 appends the clicked object's name to cur_numb, shows the
 * first four characters across showTexts, and checks the entry. Once the entry is as long as
 * Answerstr, an exact match with GetCanOp opens the puzzle and locks it. Any other result clears
 * the entry after 0.1 seconds. The "ReSetBtn" child and every OnEnable also clear the entry.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按顺序点击物品
/// </summary>
public class jisuanqiPassWord_g7_s2_6 : baseGuizi
{
    public string Answerstr;
    string nextNumb;
    int index;

    string cur_numb;
    string[] st;
    public Text[] showTexts;
    Transform ReSetBtn;
    bool isOver;

    void Start()
    {
        ReSetBtn = transform.Find("ReSetBtn");
        NewEventInterface.AddOnEvent(ReSetBtn, Click);
    }

    void Click(Transform tr)
    {
        if (isOver) return;
        init();
    }

    void set_showTextInfo(string info)
    {

        char[] chars = info.ToCharArray();
        // Four display slots; characters past the fourth are not shown.
        string[] slotTexts = new string[4] { string.Empty, string.Empty, string.Empty, string.Empty };

        for (int i = 0; i < chars.Length && i < slotTexts.Length; i++)
        {
            slotTexts[i] = chars[i] + "";
        }

        // slotTexts is read at the same index, so showTexts is limited to four entries.
        for (int i = 0; i < showTexts.Length; i++)
        {
            showTexts[i].text = slotTexts[i];
        }
    }



    void init()
    {
        cur_numb = string.Empty;
        // Appending an empty string refreshes the display to blanks.
        addNumb(string.Empty);

    }

    void OnEnable()
    {
        base.OnEnable();
        init();
    }

    void addNumb(string numb)
    {
        cur_numb += numb;
        set_showTextInfo(cur_numb);
    }

    public void Click1(GameObject go)
    {
        if (isOver)return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        addNumb(go.name);
        check();
    }

    void check()
    {
        if (cur_numb.Length >= Answerstr.Length)
        {
            // For Answerstr "1234", "12" is not judged yet, while "1235" is judged and cleared. A
            // correct code while GetCanOp is false is also cleared.
            if (cur_numb == Answerstr && GetCanOp())
            {
                onOpen();
                isOver = true;
            }

            else
            {
                timerManager.GetInstance().addTimer(0.1f, (timerId, obj) =>
                {
                    init();
                });
            }

        }
    }
}
