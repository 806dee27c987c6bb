/*
 * Gives each GameObject a single component that maps an event type name to one handler taking a
 * Transform. The pointer methods and Update look up the handler for their type and call it with
 * the component's own Transform. AddOnEvent adds the component the first time it is needed, and
 * for the Button type it also hooks the handler into the Button's onClick.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pointer events of one object: one handler per type ("onClick", "onDown", "onUp", "onPress" every
/// frame while held, "ButtononClick" through the object's Button); adding again replaces it.
/// </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public delegate void callBC(Transform tr);
    public delegate void callBC_args(Transform tr, params object[] args);

    Dictionary<string, callBC> events = new Dictionary<string, callBC>();
    UnityAction buttonCall;
    bool isPress;

    public static void AddOnEvent(Transform tr, callBC cb, string type = "onClick")
    {
        NewEventInterface ei = tr.GetComponent<NewEventInterface>();
        if (ei == null)
        {
            ei = tr.gameObject.AddComponent<NewEventInterface>();
        }
        ei.events[type] = cb;
        if (type == "ButtononClick")
        {
            Button btn = tr.GetComponent<Button>();
            if (btn == null)
            {
                btn = tr.gameObject.AddComponent<Button>();
            }
            // Only the listener this component added earlier is removed. Adding the Button type
            // again therefore leaves exactly one such listener and keeps any other onClick
            // listeners in place.
            if (ei.buttonCall != null)
            {
                btn.onClick.RemoveListener(ei.buttonCall);
            }
            // The lambda captures tr and cb, and it is stored so a later registration can remove
            // this exact listener.
            ei.buttonCall = () => cb(tr);
            btn.onClick.AddListener(ei.buttonCall);
        }
    }

    /// <summary>
    /// On click the handler gets args.
    /// </summary>
    public static void AddOnEvent(Transform tr, callBC_args cb, params object[] args)
    {
        // Wraps the handler as a plain onClick handler with args fixed when it is registered, so
        // later changes to the array contents are still seen.
        AddOnEvent(tr, t => cb(t, args));
    }

    public void desablePress()
    {
        // Clears the held flag, so onPress stops firing until the next pointer down.
        isPress = false;
    }

    void call(string type)
    {
        callBC cb;
        if (events.TryGetValue(type, out cb))
        {
            cb(transform);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        call("onClick");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPress = true;
        call("onDown");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPress = false;
        call("onUp");
    }

    void Update()
    {
        if (isPress)
        {
            call("onPress");
        }
    }
}
