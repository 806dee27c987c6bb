/*
 * Sends "enterover" to its parent when anything enters the trigger.
 */
using UnityEngine;

public class g7_s2_4_enterOver : MonoBehaviour {

    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        transform.parent.SendMessage("enterover", gameObject);
    }
}
