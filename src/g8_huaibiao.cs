/*
 * Steps two hands a twelfth of a turn per press, starting from 0 degrees, and calls OtherCheck
 * once the hour count is 8 and the minute count 6, if GetCanOp allows.
 */
using DG.Tweening;
using UnityEngine;

public class g8_huaibiao : baseGuizi {

	public Transform hour, minute;
	public Transform hourBtn, minuteBtn;
	float hourZ, minuteZ;
	int hourNum;
	int minuteNum;
    bool isover;

	void Start () {
		NewEventInterface.AddOnEvent(hourBtn, hourClick);
		NewEventInterface.AddOnEvent(minuteBtn, minuteClick);
		hourZ = hourNum*-30;
		minuteZ = minuteNum*-30;
		hour.Rotate(new Vector3(0, 0, hourZ));
		minute.Rotate(new Vector3(0, 0, minuteZ));
    }

	void hourClick(Transform go){
        // isover is set on success and only guards hour presses, so the hour count stays at 8
        // afterwards.
        if (isover) return;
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
		if(hourNum == 8 && minuteNum == 6 && GetCanOp()){
            isover = true;
            OtherCheck();
		}
	}
}
