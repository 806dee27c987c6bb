/*
 * Records a sequence of presses on two buttons. Each press flashes that button's image (fade in,
 * then out, 0.5 s each) and appends "0" for whiteBtn or "1" for blueBtn to value. It then calls
 * OtherCheck once answer appears anywhere in that history.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class g1_tanZhaoDeng : baseGuizi
{

    public Transform white;
    public Transform blue;
    public Transform whiteBtn;
    public Transform blueBtn;

    public string answer;
    /// <summary>
    /// Starts null, and the first += yields "0" or "1". Presses are never cleared, so with answer
    /// "011" the history "10011" already matches.
    /// </summary>
    string value;

    // Use this for initialization
    void Start()
    {
        NewEventInterface.AddOnEvent(whiteBtn, whiteClick);
        NewEventInterface.AddOnEvent(blueBtn, blueClick);
    }

    //左
    void whiteClick(Transform go)
    {
        Image im = white.GetComponent<Image>();
        Sequence seq = DOTween.Sequence();
        seq.Append(im.DOFade(1, 0.5f));
        seq.Append(im.DOFade(0, 0.5f));
        value += "0";
        check();
    }

    //右
    void blueClick(Transform go)
    {
        Image im = blue.GetComponent<Image>();
        Sequence seq = DOTween.Sequence();
        seq.Append(im.DOFade(1, 0.5f));
        seq.Append(im.DOFade(0, 0.5f));
        value += "1";
        check();
    }


    void check()
    {
        if (value.Contains(answer))
        {
            Debug.Log("true");
            OtherCheck();
        }
    }

}
