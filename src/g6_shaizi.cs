/*
 * Cycles through shows one at a time: Start shows the first, and each click hides the active one
 * and shows the next, wrapping from last to first. If none is active, a click does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g6_shaizi : baseGuizi {
	public Transform[] shows;
	public Transform btn;
	
	void Start () {
		changeShow(0);
		NewEventInterface.AddOnEvent(btn, click);
	}

	void click(Transform go){
		for(int i = 0; i < shows.Length; i++){
			if(shows[i].gameObject.activeSelf){
				if(i != shows.Length - 1){
					changeShow(i + 1);
				}else{
					changeShow(0);
				}
				return;
			}
		}
	}

	void changeShow(int num){
		for(int i = 0; i < shows.Length; i++){
			shows[i].gameObject.SetActive(false);
		}
		shows[num].gameObject.SetActive(true);
	}
}
