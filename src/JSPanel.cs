/*
 * Shows a paged help text with previous, next and close buttons. Awake finds the child objects,
 * plays a pop-in scale tween, registers all three buttons with onClick and shows page 1. Each
 * click moves nowPage by one, refreshes which arrows are visible and reloads the page text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class JSPanel : MonoBehaviour
{
    Transform Last_btn;
    Transform Next_btn;
    Transform close_btn1;
    Transform root;
    Text TitleText;
    Text contentText;
    string appl;
    /// <summary>
    /// Pages run from 1 to pageCount; onClick hides the arrow at either end, so nowPage stays
    /// inside this range.
    /// </summary>
    int pageCount = 5;
    int nowPage = 1;

    private void Awake()
    {
        Last_btn = transform.Find("root/last");
        Next_btn = transform.Find("root/next");

        root = transform.Find("root");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        TitleText = transform.Find("root/biaoti").GetComponent<Text>();
        contentText = transform.Find("root/neirong").GetComponent<Text>();


        // The handler is named by the string "onClick", so renaming that method needs the same
        // change in these three calls.
        EventInterface.AddOnEvent(Last_btn.gameObject, gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(Next_btn.gameObject, gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(close_btn1.gameObject, gameObject, "onClick", "onClick");

        TitleText.text = otherInfo.getInfo(11);
        // Page text comes from entry nowPage + 5: page 1 reads entry 6 and page 5 reads entry 10.
        contentText.text = otherInfo.getInfo(nowPage + 5);
        // Only the next arrow is shown at first, because the panel opens on page 1.
        Last_btn.gameObject.SetActive(false);
    }

    public void onClick(GameObject go)
    {
        Transform com = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        if (com == Last_btn)
        {
            nowPage--;
        }
        else if (com == Next_btn)
        {
            nowPage++;
        }
        else if (com == close_btn1)
        {
            // DOTween runs OnKill when the finished tween is killed, so the object is destroyed
            // only after the shrink ends.
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        }

        // This runs for every button, the close button included, so the arrows and text are always
        // refreshed after a click.
        if (nowPage == 1)
        {
            Last_btn.gameObject.SetActive(false);
            Next_btn.gameObject.SetActive(true);
        }
        else if (nowPage == pageCount)
        {
            Next_btn.gameObject.SetActive(false);
            Last_btn.gameObject.SetActive(true);
        }
        else
        {
            Next_btn.gameObject.SetActive(true);
            Last_btn.gameObject.SetActive(true);
        }
        contentText.text = otherInfo.getInfo(nowPage + 5);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
