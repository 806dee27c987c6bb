// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events): Text, Image and Button
// hold their state (text, sprite, colour, raycast target) and draw nothing. A Button handles a
// pointer click through its onClick while it is interactable.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> m_calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_calls.Remove(call); }
        public void Invoke()
        {
            foreach (UnityAction call in m_calls.ToArray()) Engine.Guard(() => call());
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
    }

    public class Text : Graphic
    {
        const int fontSize = 14;
        string m_text = string.Empty;
        public string text { get { return m_text; } set { m_text = value ?? string.Empty; } }
        /// <summary>Line count times the line height.</summary>
        public float preferredHeight { get { return (m_text.Split('\n').Length) * fontSize * 1.15f; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }
}
