/*
 * A slot-filling puzzle. Tapping a select entry highlights it and makes it the current slot.
 * Tapping a btns entry then shows that choice's child image in the current slot's shows entry and
 * records the choice index in value. After each choice, check compares value with answer slot by
 * slot, and OtherCheck runs only on a full match while GetCanOp allows.
 */
using UnityEngine;

public class dianXian : baseGuizi {

    public Transform[] shows;
    public Transform[] select;
    public Transform[] btns;
    public int[] answer;
    int[] value;

    int nowSele;
	// Use this for initialization
	void Start () {
        value = new int[answer.Length];
	    for (int i=0;i<select.Length;i++){
            // Slots start at answer.Length, which matches only if answer itself holds that number,
            // so unset slots normally fail check.
            value[i] = answer.Length;
            select[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
            NewEventInterface.AddOnEvent(select[i], seleClick, i);
            NewEventInterface.AddOnEvent(btns[i], Click, i);
        }
    }

    void seleClick(Transform go, params object[] objs) {
        int index = (int)objs[0];
        for (int i = 0; i < select.Length; i++) {
            select[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
        }
        select[index].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
        nowSele = index;
    }

    void Click(Transform go, params object[] objs) {
        int index = (int)objs[0];
        for (int i = 0; i < shows[index].childCount; i++)
        {
            shows[i].GetChild(index).gameObject.SetActive(false);
            select[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
        }
        shows[nowSele].GetChild(index).gameObject.SetActive(true);
        value[nowSele] = index;
        check();
    }

    void check() {
        for (int i = 0; i < value.Length; i++) {
            if (value[i] != answer[i]) {
                return;
            }
        }
        if (GetCanOp()) {
            OtherCheck();
        }
    }
}
