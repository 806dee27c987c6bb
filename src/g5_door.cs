/*
 * Records button presses into a row of Text slots with the newest in show[0], and calls OtherCheck
 * when the pressed names, in press order, equal answer while GetCanOp allows it. A press made when
 * every slot is full clears the row and starts a new entry from that press.
 */
using System.Collections;using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g5_door : baseGuizi {
    public Transform[] show;
	public Transform[] btns;
	public string answer;
	string value;

	void Start () {
		for(int i = 0; i < btns.Length; i++){
			NewEventInterface.AddOnEvent(btns[i], click);
		}
	}

	 void click(Transform go){		
		if(show[show.Length - 1].GetComponent<Text>().text == string.Empty){
			for(int i = 0; i < show.Length; i++){
				if(show[i].GetComponent<Text>().text == string.Empty){
					// Shifts the earlier entries one slot right, so after A then B, show[0] holds
					// B and show[1] holds A.
					for(int j = i; j > 0; j--) {
						show[j].GetComponent<Text>().text = show[j - 1].GetComponent<Text>().text;
					}
					show[0].GetComponent<Text>().text = go.name;
					value+=go.name;
					if(value.Equals(answer)&&GetCanOp()){
						OtherCheck();
					}
					return;
				}
			}
		}else{
            for (int i = 0; i < show.Length; i++)
            {
               	show[i].GetComponent<Text>().text = string.Empty;
            }
            
            show[0].GetComponent<Text>().text = go.name;
            value = go.name;
		}

       
		if (value.Equals(answer)&&GetCanOp()) {
            OtherCheck();
        }
	}
}
