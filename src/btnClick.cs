/*
 * Forwards each click on this transform to its grandparent as a "Click1" message carrying this
 * GameObject; with hasDown set, the first child is shown while pressed and hidden on release.
 */
using UnityEngine;

public class btnClick : MonoBehaviour {
    public bool hasDown = false;
    // Use this for initialization
    void Start () {
        // hasDown is read here only to choose which events to register; click reads it again on
        // each release.
        if(hasDown)
        {
            NewEventInterface.AddOnEvent(transform, clickDown, "onDown");
            NewEventInterface.AddOnEvent(transform, click, "onUp");
        }
        else
            NewEventInterface.AddOnEvent(transform, click);
    }

    void click(Transform tr)
    {
        if(hasDown)
            transform.GetChild(0).gameObject.SetActive(false);
        transform.parent.parent.SendMessage("Click1", gameObject);
    }

    void clickDown(Transform tr)
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
	}
}
