/*
 * Plays open and close animations by setting Animator triggers.
 */
using UnityEngine;

public class BotAnimationControl : MonoBehaviour {

    public Animator anim;

    void Start()
    {
        if (!anim)
        {
            anim = GetComponent<Animator>();
        }
    }

    public void Close() 
    {
        // Clearing both triggers first stops a stale pending trigger from firing after this one.
        anim.ResetTrigger("Open");
        anim.ResetTrigger("Close");
        anim.SetTrigger("Close");
    }

    public void Open()
    {
        anim.ResetTrigger("Close");
        anim.ResetTrigger("Open");
        anim.SetTrigger("Open");
    }
	// Update is called once per frame
	void Update () {
		
	}
}
