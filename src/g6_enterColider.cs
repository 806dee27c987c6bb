/*
 * Relays trigger enter and exit on this object to its parent as "enter" and "exit" messages,
 * passing its own GameObject.
 */
using UnityEngine;

public class g6_enterColider : MonoBehaviour {
    public Transform obj;
	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        transform.parent.SendMessage("enter", gameObject);
    }

    void OnTriggerExit(Collider other)
    {
        transform.parent.SendMessage("exit", gameObject);
    }
}
