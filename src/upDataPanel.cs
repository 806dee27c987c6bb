using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opened by WX_ZFB_PayManager when the server's version is newer: download opens the address its
/// version file gives (updataURL), close shuts the panel.
/// </summary>
public class upDataPanel : MonoBehaviour
{
    Transform root;
    Transform download_btn;
    Transform close_btn;
    void Awake()
    {
        root = transform.Find("root");
        download_btn = root.Find("download");
        close_btn = root.Find("close");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(download_btn, Click);
        NewEventInterface.AddOnEvent(close_btn, Click);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == download_btn)
        {
            Application.OpenURL(WX_ZFB_PayManager.GetInstance().updataURL);
        }
        else if (tr == close_btn)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        }
    }
}
