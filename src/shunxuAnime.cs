/*
 * Each tap hides all buttons and fades the shows child with the tapped button's name in and out.
 * It then appends that name to value and restores the buttons. Once value contains answer,
 * OtherCheck runs if GetCanOp allows, else value is cleared.
 */
using UnityEngine;
using DG.Tweening;

public class shunxuAnime : baseGuizi {

    public Transform[] btns;
    public Transform shows;
    public string answer;
    string value;
    public float animeTime = 0.2f;
	// Use this for initialization
	void Start () {
        for (int i = 0; i < btns.Length; i++) {
            NewEventInterface.AddOnEvent(btns[i], click);
        }
    }

    void click(Transform go) {
        for (int i = 0; i < btns.Length; i++) {
            btns[i].gameObject.SetActive(false);
        }
        UnityEngine.UI.Image img = shows.Find(go.name).GetComponent<UnityEngine.UI.Image>();
        Sequence seq = DOTween.Sequence();
        seq.Append(img.DOFade(1, animeTime));
        seq.Append(img.DOFade(0, animeTime));
        seq.AppendCallback(delegate () {
            value += go.name;
            for (int i = 0; i < btns.Length; i++) {
                btns[i].gameObject.SetActive(true);
            }
            // Contains lets earlier taps stay in value: with answer 132, the taps 2, 1, 3, 2 still
            // end in a match.
            if (value.Contains(answer) && !GetCanOp()) {
                value = string.Empty;
            } else if (value.Contains(answer) && GetCanOp()) {
                OtherCheck();
            }
        });
    }
}
