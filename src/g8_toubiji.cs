/*
 * Picking a btns entry makes its shows entry the only active one. Pressing putBtn animates the
 * coin for the active entry and then appends that entry's name to value. value keeps every name
 * since the last reset, and check calls OtherCheck once answer appears anywhere in it, or clears
 * value if GetCanOp refuses.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class g8_toubiji : baseGuizi {
    public Transform[] coin;
    public Transform[] shows;
    public Transform[] btns;
    public Transform putBtn;
    public string answer;
    string value;
    // Use this for initialization
    void Start () {
        for (int i = 0; i < btns.Length; i++) {
            NewEventInterface.AddOnEvent(btns[i], click, i);
        }
        NewEventInterface.AddOnEvent(putBtn, putClick);
	}

    void putClick(Transform go) {
        Sequence seq = DOTween.Sequence();
        Sequence seq2 = DOTween.Sequence();
        for (int i = 0; i < shows.Length; i++) {
            if (shows[i].gameObject.activeSelf) {
                coin[i].gameObject.SetActive(true);

                seq.Append(coin[i].GetComponent<Image>().DOFade(0, 1));

                seq2.Append(coin[i].GetChild(0).GetComponent<Image>().DOFade(1, 0.5f));
                seq2.Append(coin[i].GetChild(0).GetComponent<Image>().DOFade(0, 0.5f));

                

                // The delegate captures the loop variable i, and break stops the loop before i
                // changes, so the deferred callback still reads the active index.
                seq.AppendCallback(delegate () {
                    coin[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);                    
                    coin[i].GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    coin[i].gameObject.SetActive(false);
                    // value starts null, and adding a string to null yields that string, so the
                    // first press needs no setup.
                    value += shows[i].name;
                    check();
                });
                break;
            }
        }
    }

    void click(Transform go, params object[] obj) {
        int index = (int)obj[0];
        if (shows[index].gameObject.activeSelf) {
            return;
        }
        for (int i = 0; i < shows.Length; i++) {
            shows[i].gameObject.SetActive(false);
        }
        shows[index].gameObject.SetActive(true);
    }

    void check() {
        if (value.Contains(answer)) {
            if (GetCanOp()) {
                OtherCheck();
            } else {
                value = string.Empty;
            }
        }
    }
}
