using UnityEngine;

public class btnClick_c : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Runs only when this object has a collider. The message goes to the grandparent.
    /// </summary>
    void OnMouseUp()
    {
        transform.parent.parent.SendMessage("Click1", gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
