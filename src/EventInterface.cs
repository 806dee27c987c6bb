using UnityEngine;

public class EventInterface
{
    /// <summary>
    /// On that event of go (a NewEventInterface type), receiver.SendMessage(method, go).
    /// </summary>
    public static void AddOnEvent(GameObject go, GameObject receiver, string method, string type)
    {
        NewEventInterface.AddOnEvent(go.transform, tr => receiver.SendMessage(method, go), type);
    }
}
