/*
 * Registers one return button that plays the click sound and asks PanelManager for the previous
 * panel.
 */
using UnityEngine;

public class returnOnly : MonoBehaviour
{
    Transform return_btn;
    // Use this for initialization
    void Start()
    {
        return_btn = transform.Find("return");
        NewEventInterface.AddOnEvent(return_btn, Click);
    }

    public void Click(Transform tr)
    {
        if (tr == return_btn)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            PanelManager.GetInstance().lastPanel(true, false);
        }
    }
}
