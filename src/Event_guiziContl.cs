using UnityEngine;

/// <summary>
/// On a cabinet view: its "return" child goes back, as returnOnly does.
/// </summary>
public class Event_guiziContl : MonoBehaviour
{
    void Start()
    {
        NewEventInterface.AddOnEvent(transform.Find("return"), Click);
    }

    public void Click(Transform tr)
    {
        // Looked up here, since a puzzle inside may call this before Start.
        if (tr == transform.Find("return"))
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            PanelManager.GetInstance().lastPanel(true, false);
        }
    }
}
