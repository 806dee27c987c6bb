/*
 * Steps two clock hands a twelfth of a turn per button press and calls OtherCheck when the hour
 * count reaches 10 and the minute count 3, if GetCanOp allows.
 */
using DG.Tweening;
using UnityEngine;

public class g7_clock : baseGuizi {

	public Transform hour, minute;
	public Transform hourBtn, minuteBtn;
	float hourZ, minuteZ;
	int hourNum = 2;
	int minuteNum = 9;

	void Start () {
		NewEventInterface.AddOnEvent(hourBtn, hourClick);
		NewEventInterface.AddOnEvent(minuteBtn, minuteClick);
		// Angles stay at -30 times the count: starting count 2 gives -60 degrees; count 11 sits at
		// -330, and the next press sets 0 with count 12.
		hourZ = hourNum*-30;
		minuteZ = minuteNum*-30;
		hour.Rotate(new Vector3(0, 0, hourZ));
		minute.Rotate(new Vector3(0, 0, minuteZ));
	}

	void hourClick(Transform go){
		if(hourZ == -330){
			hourZ = 0;
		}else{
			hourZ -= 30;
		}
		hour.DORotate(new Vector3(0, 0, hourZ), 0.5f);
		if(hourNum == 12){
			hourNum = 1;
		}else{
			hourNum ++;
		}

		check();
	}

	void minuteClick(Transform go){
		if (minuteZ == -330) {
			minuteZ = 0;
		} else {
			minuteZ -= 30;
		}
		minute.DORotate(new Vector3(0, 0, minuteZ), 0.5f);
		if(minuteNum == 12){
			minuteNum = 1;
		}else{
			minuteNum ++;
		}

		check();
	}

	void check(){
		if(hourNum == 10 && minuteNum == 3 && GetCanOp()){
			OtherCheck();
		}
	}
}
