/*
 * Turns item in 90-degree steps with the left and right buttons while recording presses as "0" and
 * "1" in value. After each half-second turn check runs; only when item is back at 0 degrees is
 * value compared with answer, and a mismatch or a refused GetCanOp clears it for a fresh attempt.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g6_shuiLongTou : baseGuizi {
	public Transform item;
	public Transform left, right;
	public string answer;
	string value;
    int z;

	void Start () {
		NewEventInterface.AddOnEvent(left, leftClick);
		NewEventInterface.AddOnEvent(right, rightClick);
		item.Rotate(new Vector3(0, 0, z));
		value = string.Empty;
	}

	void leftClick(Transform go){
		value += "0";

        // z stays within -270 to 270: a left step from -270 or a right step from 270 lands on 0,
        // so four right presses give 90, 180, 270, 0 and value "1111".
        if(z != -270)
        {
            z -= 90;
        }else{
            z = 0;
        }

        Sequence s = DOTween.Sequence();
		s.Append(item.DORotate(new Vector3(0, 0, z), 0.5f));
		s.AppendCallback(()=>{
			check();
		});
	}

	void rightClick(Transform go){
		value += "1";

        if (z != 270)
        {
            z += 90;
        }
        else
        {
            z = 0;
        }

        Sequence s = DOTween.Sequence();
		s.Append(item.DORotate(new Vector3(0, 0, z), 0.5f));
		s.AppendCallback(()=>{
			check();
		});
	}

	void check(){
        
        Debug.Log(value);
        if (z == 0)
        {
            if (value.Equals(answer))
            {
                if (!GetCanOp())
                {
                    value = string.Empty;
                }
                else
                {
                    OtherCheck();
                }
            }
            else
            {
                value = string.Empty;
            }
        }
	}
}
