/*
 * A balance puzzle: each pan (left, right) has one child per item, and a pan's total is the sum of
 * the weights of its active children. Tapping a pan while holding a weighted item adds that item;
 * tapping it otherwise takes its first active item back into the inventory. Each change saves the
 * pan's contents through SetOtherInfo and calls check. check tilts the beam toward the heavier
 * side and finishes the puzzle when both totals are equal and non-zero.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class g9_tianping : baseGuizi {
    public Transform gan;
    public Transform left;
    public Transform right;

    public Transform leftShows;
    public Transform rightShows;

    int leftNum;
    int rightNum;
    /// <summary>
    /// Weights by item name; only names in this table can be put on a pan.
    /// </summary>
    Dictionary<string, int> itemWeights = new Dictionary<string, int>();
    bool isover;
	// Use this for initialization
	void Start () {
        // The saved list is comma-terminated, e.g. "g9_dao,g9_guanzi,", so Split gives a trailing
        // empty entry, which the loops skip. A name missing from itemWeights throws in the lookup.
        string[] leftInfo = GetOtherInfo("g9_tianping_left", ",,,", -1, -1).Split(',');
        string[] rightInfo = GetOtherInfo("g9_tianping_right", ",,,", -1, -1).Split(',');

        // With these weights, dao and guanzi (700 + 800 = 1500) balance guolan and maikefeng (1000
        // + 500 = 1500).
        itemWeights.Add("g9_guolan", 1000);
        itemWeights.Add("g9_dao", 700);
        itemWeights.Add("g9_guanzi", 800);
        itemWeights.Add("g9_maikefeng", 500);

        for (int i=0;i< leftInfo.Length; i++) {
            if (leftInfo[i]!=string.Empty) {
                left.Find(leftInfo[i]).gameObject.SetActive(true);
                leftNum += itemWeights[left.Find(leftInfo[i]).name];
            }        
        }
        for (int i = 0; i < rightInfo.Length; i++) {
            if (rightInfo[i] != string.Empty) {
                right.Find(rightInfo[i]).gameObject.SetActive(true);
                rightNum += itemWeights[right.Find(rightInfo[i]).name];
            }
        }
        // Runs once with the restored totals so the beam shows the saved tilt; two empty pans are
        // equal at 0, and the non-zero test in check keeps that from counting as solved.
        check();
        NewEventInterface.AddOnEvent(left, leftClick);
        NewEventInterface.AddOnEvent(right, rightClick);
    }

    void leftClick(Transform go) {
        Sequence seq = DOTween.Sequence();
        if (isover) {
            return;
        }
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        if (seleOBJ != null && itemWeights.ContainsKey(seleOBJ.name)) {
            // The total changes at once, but the item appears only when the sequence runs this
            // callback; check is likewise deferred to the later callback, so it sees the item
            // already shown.
            leftNum += itemWeights[seleOBJ.name];
            seq.AppendCallback(delegate () {
                left.Find(seleOBJ.name).gameObject.SetActive(true);
                left.Find(seleOBJ.name).GetComponent<Image>().DOFade(0, 0);
                left.Find(seleOBJ.name).DOScale(0, 0);
                left.Find(seleOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                left.Find(seleOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);

                gameSceneManager.instance.useItem(seleOBJ.name, true);
            });
        }else {
            for (int i = 0; i < left.childCount; i++) {
                if (left.GetChild(i).gameObject.activeSelf) {
                    left.GetChild(i).gameObject.SetActive(false);
                    // The returned item uses the child of leftShows at the same index i, so left
                    // and leftShows must list items in the same order.
                    gameSceneManager.instance.getItem(leftShows.GetChild(i) , left.GetChild(i).name,1);
                    SQLManager.GetInstance().ChangeGetItemState(left.GetChild(i).name, LevelInGame, true);
                    leftNum -= itemWeights[left.GetChild(i).name];
                    break;
                }
            }            
        }

        // Rebuilds the saved list from the active children in the comma-terminated form that Start
        // reads back.
        seq.AppendCallback(delegate () {
            string str = string.Empty;
            for (int i = 0; i < left.childCount; i++) {
                if (left.GetChild(i).gameObject.activeSelf) {
                    str += left.GetChild(i).name + ",";
                }
            }
            SetOtherInfo("g9_tianping_left", str, -1, -1);
            check();
        });
    }

    /// <summary>
    /// Mirrors leftClick for the right pan, using rightNum, rightShows and the g9_tianping_right
    /// key.
    /// </summary>
    void rightClick(Transform go) {
        Sequence seq = DOTween.Sequence();
        if (isover) {
            return;
        }
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        if (seleOBJ != null && itemWeights.ContainsKey(seleOBJ.name)) {
            rightNum += itemWeights[seleOBJ.name];
            seq.AppendCallback(delegate () {
                right.Find(seleOBJ.name).gameObject.SetActive(true);
                right.Find(seleOBJ.name).GetComponent<Image>().DOFade(0, 0);
                right.Find(seleOBJ.name).DOScale(0, 0);
                right.Find(seleOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                right.Find(seleOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);

                gameSceneManager.instance.useItem(seleOBJ.name, true);                
            });
        } else {
            for (int i = 0; i < right.childCount; i++) {
                if (right.GetChild(i).gameObject.activeSelf) {
                    right.GetChild(i).gameObject.SetActive(false);
                    gameSceneManager.instance.getItem(rightShows.GetChild(i) , right.GetChild(i).name,1);
                    SQLManager.GetInstance().ChangeGetItemState(right.GetChild(i).name, LevelInGame, true);
                    rightNum -= itemWeights[right.GetChild(i).name];
                    break;
                }
            }
        }
        seq.AppendCallback(delegate () {
            string str = string.Empty;
            for (int i = 0; i < right.childCount; i++) {
                if (right.GetChild(i).gameObject.activeSelf) {
                    str += right.GetChild(i).name + ",";
                }
            }
            SetOtherInfo("g9_tianping_right", str, -1, -1);
            check();
        });
    }

    void check() {
        Debug.Log(leftNum + "," + rightNum);
        // A heavier left tilts the beam to +15 degrees and both pans to -15; the opposite case
        // swaps the signs, and equal totals level all three.
        if (leftNum > rightNum) {

            gan.DOLocalRotate(new Vector3(0, 0, 15), 1);
            left.DOLocalRotate(new Vector3(0, 0, -15), 1);
            right.DOLocalRotate(new Vector3(0, 0, -15), 1);
        } else if(leftNum < rightNum) {
            gan.DOLocalRotate(new Vector3(0, 0, -15), 1);
            left.DOLocalRotate(new Vector3(0, 0, 15), 1);
            right.DOLocalRotate(new Vector3(0, 0, 15), 1);
        } else {
            gan.DOLocalRotate(new Vector3(0, 0, 0), 1);
            left.DOLocalRotate(new Vector3(0, 0, 0), 1);
            right.DOLocalRotate(new Vector3(0, 0, 0), 1);
            if (leftNum != 0 && GetCanOp()) {
                // Once set, isover makes both pan handlers return early, so the solved balance can
                // no longer change.
                isover = true;
                OtherCheck();
            }
        }
    }

    void putItem(GameObject seleOBJ , Transform witch) {
        witch.Find(seleOBJ.name).GetComponent<Image>().DOFade(0, 0);
        witch.Find(seleOBJ.name).DOScale(0, 0);
        witch.Find(seleOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
        witch.Find(seleOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);

        gameSceneManager.instance.useItem(seleOBJ.name, true);
    }
}
