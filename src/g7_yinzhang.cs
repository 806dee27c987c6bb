/*
 * Keeps a row of on/off switches stored as a comma-separated string of "0" and "1" under the key
 * "g7_yinzhang", where "0" means the matching shows child is visible. Each click toggles one
 * entry, saves the whole string, then check rewrites two SQLManager records for whether the joined
 * state matches either target pattern.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g7_yinzhang : baseGuizi {
    public Transform[] btns;
    public Transform[] shows;

    private string[] value;

    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            // The loop index is passed along and read back as obj[0], so button i toggles shows[i]
            // and value[i].
            NewEventInterface.AddOnEvent(btns[i], click, i);
        }

        //预加载
        string _str = GetOtherInfo("g7_yinzhang", "1,1,1,1,1,1,1,1,1", -1, -1);

        // shows needs at least as many entries as the stored string; the default's nine "1"
        // entries start every show hidden.
        value = _str.Split(',');

        //根据预加载信息，显示开和闭
        for (int i = 0; i < value.Length; i++) {
            if (value[i] == "0")
            {
                shows[i].gameObject.SetActive(true);
            }else
            {
                shows[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 改变value和状态
    /// </summary>
    /// <param name="go"></param>
    /// <param name="obj"></param>
    void click(Transform go, object[] obj)
    {
        int i = (int)obj[0];
        if (shows[i].gameObject.activeSelf)
        {
           
            shows[i].gameObject.SetActive(false);
            value[i] = "1";
        }
        else
        {
           
            shows[i].gameObject.SetActive(true);
            value[i] = "0";
        }

        setSaveValue();

        check();
    }

    /// <summary>
    /// 设置保存信息
    /// </summary>
    void setSaveValue()
    {
        string _str = string.Empty;

        for (int i = 0; i < value.Length - 1; i++)
        {
            _str += (value[i] + ",");
        }

        _str += value[value.Length - 1];

        SetOtherInfo("g7_yinzhang", _str, -1, -1);
    }

    void check()
    {
        string answer1 = "001110101";
        string answer2 = "000111000";

        string _str = string.Empty;

        for (int i = 0; i < value.Length; i++)
        {
            _str += value[i];
        }

        // Both records are written on every click, 1 on a match and 0 otherwise, so leaving a
        // pattern clears its flag; the third argument, 100 or 99, keeps the two apart.
        if (_str.Equals(answer1))
        {
            SQLManager.GetInstance().SaveOverGuiZi(10, 1, 100, 1);
            Debug.Log("save" + 100 + "true");
        }
        else
        {
            SQLManager.GetInstance().SaveOverGuiZi(10, 1, 100, 0);
        }

        if (_str.Equals(answer2))
        {
            SQLManager.GetInstance().SaveOverGuiZi(10, 1, 99, 1);
            Debug.Log("save" + 99 + "true");
        }
        else
        {
            SQLManager.GetInstance().SaveOverGuiZi(10, 1, 99, 0);
        }
    }
}
