/*
 * Combination dial. Clicking one of btns selects a slot and shows only its marker in seles.
 * Clicking item turns the shared dial one step of -36 degrees and writes the value into the
 * selected slot's text and cur_values. After every turn the slots are compared with anss, and
 * onOpen runs on a full match if GetCanOp allows.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class g4_s1_8_baoxianxiang : baseGuizi
{
    public Transform[] btns;
    public Transform[] seles;
    public Text[] texts;

    int[] cur_values;
    public int[] anss;

    public Transform item;

    /// <summary>
    /// -1 means no slot is selected. The dial still turns, but no slot is written.
    /// </summary>
    int cur_sele = -1;

    int cur_value = 0;
    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], click, i);
        }
        NewEventInterface.AddOnEvent(item, ChangeValue);

        cur_values = new int[anss.Length];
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

        int _index = (int)obj[0];
        if (cur_sele != -1)
        {
            seles[cur_sele].gameObject.SetActive(false);
        }
        cur_sele = _index;


        seles[cur_sele].gameObject.SetActive(true);

    }

    void ChangeValue(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // cur_value is shared by all slots. For example, after setting slot 0 to 3, selecting slot
        // 1 and turning once gives slot 1 the value 4.
        cur_value++;
        // Value 10 gives -360 and resets to 0, so the dial shows 0 to 9.
        if (cur_value * -36 >= 360 || cur_value * -36 <= -360)
        {
            cur_value = 0;
        }
        tr.DOLocalRotate(new Vector3(0, 0, cur_value * -36), 0.2f);
        if (cur_sele != -1)
        {
            texts[cur_sele].text = cur_value + "";
            cur_values[cur_sele] = cur_value;
        }
        for (int i = 0; i < anss.Length; i++)
        {
            if (cur_values[i] != anss[i])
            {
                return;
            }
        }
        if (GetCanOp())
        {
            onOpen();
        }
    }
}
