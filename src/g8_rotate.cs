/*
 * Rotates each button and the shows child of the same name to star[i] steps of 每次旋转的角度, and each
 * click advances the clicked one's step count. When every star entry equals ans and GetCanOp
 * allows, onOpen runs and isOver blocks further clicks.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class g8_rotate : baseGuizi {
    public int btnCount;
	public Transform shows;
	public List<Transform> btn;
	public List<int> star;
    public List<int> ans;
    bool isOver;
    public float 每次旋转的角度;//== 360°/块数(如：有八块，360/8 = 45)
	// Use this for initialization
	void Start () {
       
		for(int i = 0;i < btn.Count;i++){
			NewEventInterface.AddOnEvent(btn[i],Click);
		}
		init();
	}
	
	void init(){
        for (int i = 0; i< btn.Count; i++){
            btn[i].localRotation = Quaternion.Euler(0, 0, star[i] * 每次旋转的角度);

            shows.Find(btn[i].name).localRotation = Quaternion.Euler(0, 0, star[i] * 每次旋转的角度);

        }
	}

	public void Click(Transform tr){
        if (isOver) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		for(int i = 0;i < btn.Count;i++){
			if(tr == btn[i]){
				star[i]++;
				// Wraps a full turn back to 0: with 45 degrees, step 7 becomes 8, and 8 * 45 = 360
				// resets star to 0.
				if(star[i] * 每次旋转的角度 >= 360 || star[i] * 每次旋转的角度 <= -360)star[i] = 0;
				tr.DOLocalRotate(new Vector3(0, 0, star[i] * 每次旋转的角度), 0.2f);
                shows.Find(tr.name).DOLocalRotate(new Vector3(0, 0, star[i] * 每次旋转的角度), 0.2f);
				break;
			}

		}
		 check();
	}
   
    

	void check(){
        for (int i = 0; i < star.Count; i++){
            if(star[i] != ans[i])return;
        }
        success();
    }

	 void success(){
        if (GetCanOp()) {
            onOpen();
            isOver = true;
        }
    }
}
