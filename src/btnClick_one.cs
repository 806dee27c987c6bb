/*
 * On mouse release, sends "Click1" with this Transform to the parent.
 */
using UnityEngine;

public class btnClick_one : MonoBehaviour
{

    void OnMouseUp()
    {
        transform.parent.SendMessage("Click1", transform);
    }
}
