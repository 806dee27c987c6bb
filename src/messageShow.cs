/*
 * Shows a message box with a title, a body and an OK button. After creating the panel, the caller
 * uses showMessage to set both texts and an optional callback. Pressing OK starts a shrink tween
 * that destroys the panel and runs the callback right away.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class messageShow : MonoBehaviour
{
    Transform close_btn1;
    Transform root;
    Text Tatilmessage;
    Text messageText;
    public Text tipText;
    Action CB;
    private void Awake()
    {


        root = transform.Find("root");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/ok");

        Tatilmessage = transform.Find("root/message1").GetComponent<Text>();
        messageText = transform.Find("root/message").GetComponent<Text>();

        EventInterface.AddOnEvent(close_btn1.gameObject, gameObject, "onClick", "onClick");
    }

    public void showMessage(string tatil, string message, Action cb)
    {
        CB = cb;
        Tatilmessage.text = tatil;
        messageText.text = message;
    }

    public void onClick(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        // The callback below runs at once, not after the 0.3 s tween.
        root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        if (CB != null)
        {
            CB();
            // CB is cleared, so clicking again during the tween cannot run it twice.
            CB = null;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
