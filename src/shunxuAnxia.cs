/*
 * Each button lights its shows entry once and appends its own name to value; a lit entry ignores
 * further taps. When all are lit, an exact match with answer calls OtherCheck if GetCanOp allows;
 * anything else clears every light and value to start over.
 */
using UnityEngine;

public class shunxuAnxia : baseGuizi {

    public Transform[] btns;
    public Transform[] shows;
    public string answer;
    string value = string.Empty;
	// Use this for initialization
	void Start () {
	    for (int i=0;i<btns.Length;i++){
            NewEventInterface.AddOnEvent(btns[i] , click , i);
            shows[i].gameObject.SetActive(false);
        }
    }

    void click(Transform go, params object[] obj) {
        int index = (int)obj[0];
        if (shows[index].gameObject.activeSelf) {
            return;
        }
        value += go.name;
        shows[index].gameObject.SetActive(true);
        check();
    }

    void check() {
        for (int i=0;i<shows.Length;i++){
            if (!shows[i].gameObject.activeSelf) {
                return;
            }
        }
        // Equals needs the whole tap order to match, so one wrong tap makes the round fail once
        // all entries are lit.
        if (value.Equals(answer) && GetCanOp()) {
            OtherCheck();
        } else {
            for (int i = 0; i < shows.Length; i++) {
                shows[i].gameObject.SetActive(false);
            }
            value = string.Empty;
        }
    }
}
