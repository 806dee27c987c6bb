/*
 * Each button press flashes the matching shows image in and out over 0.2 seconds apiece and
 * appends its name to value; OtherCheck runs once answer appears anywhere in that never-cleared
 * history.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g5_shunxu : baseGuizi {
	public Transform[] btns;
	public Transform shows;
	public string answer;
	string value;
	void Start () {
		for(int i = 0; i < btns.Length; i++){
			NewEventInterface.AddOnEvent(btns[i], click);
		}
	}

	void click(Transform go){
		value += go.name;
		Image img = shows.Find(go.name).GetComponent<Image>();
		Sequence s = DOTween.Sequence();

		s.Append(img.DOFade(1, 0.2f));
		s.Append(img.DOFade(0, 0.2f));

		if(value.Contains(answer)){
			OtherCheck();
		}
	}
}
