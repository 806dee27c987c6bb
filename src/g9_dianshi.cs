/*
 * Each tap turns btn by 90 degrees and moves the single active entry of shows on to the next one,
 * wrapping from last to first.
 */
using UnityEngine;
using DG.Tweening;
public class g9_dianshi : baseGuizi {
    public Transform[] shows;
    public Transform btn;
    int z;
	// Use this for initialization
	void Start () {
        shows[0].gameObject.SetActive(true);
        NewEventInterface.AddOnEvent(btn, click);
	}
	
    void click(Transform go) { 
        // z goes 0, -90, -180, -270 and back to 0, keeping the angle within one turn.
        if (z == -270) {
            z = 0;
        } else {
            z -= 90;
        }
        btn.DOLocalRotate(new Vector3(0, 0, z), 0.5f);

        for (int i=0;i< shows.Length; i++) {
            if (shows[i].gameObject.activeSelf) {
                shows[i].gameObject.SetActive(false);
                if (i == shows.Length - 1) {
                    shows[0].gameObject.SetActive(true);
                } else {
                    shows[i + 1].gameObject.SetActive(true);
                }
                break;
            }
        }
    }
}
