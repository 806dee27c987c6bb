/*
 * Each click moves the clothes child named by the next raiseOrder entry to last sibling, drawing
 * it over the others, and cycles through all six entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class g5_showChange : baseGuizi {
	private int orderIndex;
	private int[] raiseOrder = new int[]{3, 2, 1, 2, 3, 4};
	public Transform clothes;
	public Transform btn;

	void Start () {
		NewEventInterface.AddOnEvent(btn, click);
	}

	void click(Transform tr){
		clothes.Find(raiseOrder[orderIndex].ToString()).SetAsLastSibling();
			if(orderIndex != 5) {
				orderIndex++;
			}else{
				orderIndex = 0;
		}
	}
}
