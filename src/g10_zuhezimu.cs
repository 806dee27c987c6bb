/*
 * Runs a letter-combination puzzle. Clicking one of the shows panels selects it and highlights
 * only that panel. Clicking a letter button then reveals the panel child with the same name and
 * records that letter in the panel's entry of value. A panel holds at most two letters, and a
 * third click replaces them with the new one. After each letter click, check compares every
 * panel's letters with answer regardless of order, and calls OtherCheck when all match and
 * GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;

public class g10_zuhezimu : baseGuizi
{
    public Transform[] shows;
    public Transform[] btns;
    public string[] answer;

    /// <summary>
    /// One letter string per answer entry, indexed by the same number as the selected panel; Start
    /// fills it with empty strings so Length and Contains work before any click.
    /// </summary>
    string[] value;

    int nowSele = -1;

    // Use this for initialization
    void Start()
    {
        value = new string[answer.Length];

        for (int i = 0; i < value.Length; i++)
        {
            value[i] = string.Empty;
        }

        for (int i = 0; i < shows.Length; i++)
        {
            NewEventInterface.AddOnEvent(shows[i], seleClick, i);
        }

        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click);
        }
    }

    //选中
    void seleClick(Transform go, object[] obj)
    {
        int number = (int)obj[0];

        for (int i = 0; i < shows.Length; i++)
        {
            shows[i].GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        shows[number].GetComponent<Image>().color = new Color(1, 1, 1, 1);

        nowSele = number;
    }

    //点击
    void Click(Transform go)
    {
        //如果没选择界面
        if (nowSele < 0)
            return;
        Transform letter;
        // With fewer than two letters visible, the clicked letter is added, and a repeated letter
        // leaves value unchanged because of the Contains test. Example: A then B gives "AB"; a
        // following C hides both and leaves just "C".
        if (count() < 2)
        {
            letter = shows[nowSele].Find(go.name);
            letter.gameObject.SetActive(true);
            if (!value[nowSele].Contains(go.name))
            {
                value[nowSele] += go.name;
            }
        }
        else
        {
            for (int i = 0; i < shows[nowSele].childCount; i++)
            {
                shows[nowSele].GetChild(i).gameObject.SetActive(false);
            }
            letter = shows[nowSele].Find(go.name);
            letter.gameObject.SetActive(true);
            value[nowSele] = go.name;
        }
        check();
    }

    void check()
    {
        for (int i = 0; i < value.Length; i++)
        {
            // The comparison ignores order: lengths must match and every answer character must
            // occur in value, so answer "AB" accepts "BA".
            if (value[i].Length != answer[i].Length)
            {
                return;
            }
            for (int j = 0; j < answer[i].Length; j++)
            {
                if (!value[i].Contains(answer[i][j].ToString()))
                {
                    return;
                }
            }
        }
        Debug.Log(1);
        if (GetCanOp())
        {
            OtherCheck();
        }
    }

    //count already show picture
    int count()
    {
        int shownCount = 0;
        for (int n = 0; n < shows[nowSele].childCount; n++)
        {
            if (shows[nowSele].GetChild(n).gameObject.activeSelf)
                shownCount++;
        }
        return shownCount;
    }
}
