/*
 * Checks clicks against the comma-separated numbers in Answerstr, parsing each clicked object's
 * name as an int. Every click plays a sound and wobbles item. check advances index on a correct,
 * non-final click. A wrong click, or the final one, returns false, so Click1 resets index to 0.
 * For "3,1,2", clicking 3 then 1 sets index to 2, and clicking 2 opens if GetCanOp allows.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 按顺序点击物品
/// </summary>
public class click_by_one_by_g7_s2_5 : baseGuizi
{
    public string Answerstr;
    string nextNumb;
    int index;

    string[] answers;
    bool isOver;
    public Transform item;
    void Start()
    {
        // answers is built only when Answerstr is non-empty.
        if (Answerstr != string.Empty)
        {
            answers = Answerstr.Split(',');
            index = 0;
        }
    }

    void init()
    {
        index = 0;
    }

    void OnEnable()
    {
        base.OnEnable();

        if (isOver)return;

        init();
    }


    public void Click1(GameObject go)
    {
        if (isOver)return;

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        // The OnKill callback turns item back to 0 after the 0.1-second tilt.
        item.DOLocalRotate(new Vector3(0, 0, 7.757f), 0.1f).OnKill(() =>
        {
            item.DOLocalRotate(new Vector3(0, 0, 0), 0.1f);
        });

        if (check(go.name))return;
        init();
    }


    bool check(string numb)
    {
        if (int.Parse(answers[index]) == int.Parse(numb))
        {
            if (index == answers.Length - 1)
            {
                print(11);
                Debug.Log(GetCanOp());
                if (GetCanOp())
                {
                    onOpen();
                    isOver = true;
                }
                return false;
            }
            index++;
            return true;

        }
        return false;
    }
}
