/*
 * Digit buttons fill a two-character numShow entry; okClick hides every shows child and then shows
 * only the one named by value, and resetClick returns the entry to "0".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g6_yaokongqi : baseGuizi {
	public Transform shows, numShow;
	public Transform resetBtn, okBtn;
	public Transform[] btns;
	int value;

	void Start () {
		for(int i = 0; i < btns.Length; i++){
			NewEventInterface.AddOnEvent(btns[i], click);
		}
		NewEventInterface.AddOnEvent(okBtn, okClick);
		NewEventInterface.AddOnEvent(resetBtn, resetClick);
	}

	void click(Transform go){
		// Once two characters are shown, the next digit starts a new entry and value restarts from
		// that digit.
		if(numShow.GetComponent<Text>().text.Length != 2){
			numShow.GetComponent<Text>().text += go.name;
			value += int.Parse(go.name);
		}else{
			numShow.GetComponent<Text>().text = go.name;
			value = int.Parse(go.name);
		}
	}

	void okClick(Transform go){
		for(int i = 0; i < shows.childCount; i++){
			shows.GetChild(i).gameObject.SetActive(false);
		}

		// Values outside 1 to 9 leave every child hidden.
		if(value > 0 && value < 10){
			shows.Find(value.ToString()).gameObject.SetActive(true);
		}
	}

	void resetClick(Transform go){
		numShow.GetComponent<Text>().text = "0";
		value = 0;
	}
}
