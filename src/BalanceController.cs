/*
 * Runs a two-pan balance puzzle. Weights and an item go onto the pans, a total is kept for each
 * side, and a DOTween rotation tilts the beam whenever the comparison between the totals changes.
 * PutWeight and PutItem add to the LeftWeight and RightWeight setters, which call LeftHeavy,
 * RightHeavy or Balanced; each of these blocks input through isRotating until its tween ends. When
 * the beam settles level with the item on the left and a left total of 140, the item is used
 * through the scene manager and RemoveItem resets the pans.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BalanceController : MonoBehaviour {
	public string PutItemName;
	bool isRotating;
	public bool HasItem;
	public GameObject returnBtn;
	private int leftWeight;
	private int rightWeight;
	public Transform weightsOnLeft;
	public Transform weightsOnRight;
	public GameObject item;
	public GameObject addItemClick;
	bool leftHasWeight = false;
	/// <summary>
	/// The setter compares the old state with the new value and animates only when the tilt
	/// changes. For example, with both sides at 0, setting 25 goes from equal to heavier and calls
	/// LeftHeavy, while a later addition that keeps the left heavier only stores the value.
	/// </summary>
	int LeftWeight {
		get {
			return leftWeight;
		}
		set {
			if (leftWeight > rightWeight) {
				if (value == rightWeight) {
					leftWeight = value;
					Balanced ();
				} else if (value < rightWeight) {
					leftWeight = value;
					RightHeavy ();
				} else {
					leftWeight = value;
				}
				
			} else if (leftWeight == rightWeight) {
				if (value < rightWeight) {
					leftWeight = value;
					RightHeavy ();
				} else if (value > rightWeight) {
					leftWeight = value;
					LeftHeavy ();
				} else {
					leftWeight = value;
				}
				
			} else if (leftWeight < rightWeight) {
				if (value == rightWeight) {
					leftWeight = value;
					Balanced ();
				} else if (value > rightWeight) {
					leftWeight = value;
					LeftHeavy ();
				} else {
					leftWeight = value;
				}
				
			}
		}
	}
	/// <summary>
	/// Mirrors LeftWeight with the sides swapped: a right total rising above the left calls
	/// RightHeavy, and one dropping below it calls LeftHeavy.
	/// </summary>
	int RightWeight {
		get {
			return rightWeight;
		}
		set {
			if (leftWeight > rightWeight) {
				if (value == leftWeight) {
					rightWeight = value;
					Balanced ();
				} else if (leftWeight < value) {
					rightWeight = value;
					RightHeavy ();
				} else {
					rightWeight = value;
				}
				
			} else if (leftWeight == rightWeight) {
				if (leftWeight < value) {
					rightWeight = value;
					RightHeavy ();
				} else if (leftWeight > value) {
					rightWeight = value;
					LeftHeavy ();
				} else {
					rightWeight = value;
				}
				
			} else if (leftWeight < rightWeight) {
				if (leftWeight == value) {
					rightWeight = value;
					Balanced ();
				} else if (leftWeight > value) {
					rightWeight = value;
					LeftHeavy ();
				} else {
					rightWeight = value;
				}
				
			}
		}
	}
	/// <summary>
	/// Ignored while the beam is turning. The selected index picks both the value from GetWeight
	/// and the matching child, so child order under weightsOnLeft, weightsOnRight and the source
	/// row under child 1 must line up.
	/// </summary>
	public void PutWeight (bool putOnLeft) {
		if (!isRotating) {
			int select = WeightScript.SelectedWeightIndex;
			int weight = GetWeight (select);
			if (putOnLeft) {

				if (HasItem)
					return;

				weightsOnLeft.GetChild (select).gameObject.SetActive (true);
				LeftWeight += weight;
				leftHasWeight=true;
				addItemClick.SetActive(false);
			} else {
				// addItemClick is shown only when the right pan gets a weight while the left pan
				// has none.
				if(!leftHasWeight){
					addItemClick.SetActive(true);
				}else{
					addItemClick.SetActive(false);
				}
				weightsOnRight.GetChild (select).gameObject.SetActive (true);
				RightWeight += weight;
				
			}
			// Hides the picked weight in the source row so it cannot be placed twice until
			// RemoveItem shows it again.
			GameObject go = transform.GetChild(1).GetChild(WeightScript.SelectedWeightIndex).gameObject;
			go.SetActive(false);
			go.transform.GetChild(0).gameObject.SetActive(false);

		}
	}
	/// <summary>
	/// Maps a weight index to its value, for example index 3 gives 25 and index 0 gives 115; an
	/// index outside 0 to 6 gives 0.
	/// </summary>
	int GetWeight (int i) {
		int weight = 0;
		switch (i) {
		case 6:
				weight = 5;
				
			break;
		case 5:
				weight = 30;
				
			break;
		case 4:
				weight = 65;
				
			break;
		case 3:
				weight = 25;
				
			break;
		case 2:
				weight = 100;
				
			break;
		case 1:
				weight = 60;
				
			break;
		case 0:
				weight = 115;
				
			break;
		}
		return weight;
	}
	/// <summary>
	/// Turns the beam root to +10 degrees and each pan child to -10 so the pans stay upright.
	/// returnBtn stays hidden and input stays blocked until the tween's OnKill, which DOTween fires
	/// when the tween completes.
	/// </summary>
	public void LeftHeavy () {
		returnBtn.SetActive(false);
		isRotating = true;
		transform.GetChild (0).DOLocalRotate (new Vector3 (0, 0, 10), 0.7f, RotateMode.Fast).SetEase (Ease.OutCirc).OnKill(delegate() {
			isRotating = false;
			returnBtn.SetActive(true);
		});
		transform.GetChild (0).GetChild (0).DOLocalRotate (new Vector3 (0, 0, -10), 0.7f).SetEase (Ease.OutCirc);
		transform.GetChild (0).GetChild (1).DOLocalRotate (new Vector3 (0, 0, -10), 0.7f).SetEase (Ease.OutCirc);
		
	}
	
	
	public void Balanced () {
		returnBtn.SetActive(false);
		isRotating = true;
		transform.GetChild (0).DOLocalRotate (new Vector3 (0, 0, 0), 0.7f, RotateMode.Fast).SetEase (Ease.OutCirc).OnKill (delegate () {
			// isRotating is cleared first so the guard in RemoveItem lets the reset run.
			isRotating = false;
			// For example, placing the item once and then growing it three times in PutItem adds 4
			// × 35 = 140 when no weights are on the left.
			if(HasItem && LeftWeight == 140){
				RemoveItem();
				// Child 2 is shown and sent synthetic pointer-enter and click events, so its own
				// handlers run as if the player had clicked it.
				GameObject add = transform.GetChild(2).gameObject;
				add.SetActive(true);
				UnityEngine.EventSystems.PointerEventData data = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
				UnityEngine.EventSystems.ExecuteEvents.Execute(add ,data, UnityEngine.EventSystems.ExecuteEvents.pointerEnterHandler);
				UnityEngine.EventSystems.ExecuteEvents.Execute(add ,data, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
				gameSceneManager.instance.useItem(PutItemName,true);
				returnBtn.SetActive(true);
			}else{
				returnBtn.SetActive(true);
			}
		
		});
		transform.GetChild (0).GetChild (0).DOLocalRotate (new Vector3 (0, 0, 0), 0.7f).SetEase (Ease.OutCirc);
		transform.GetChild (0).GetChild (1).DOLocalRotate (new Vector3 (0, 0, 0), 0.7f).SetEase (Ease.OutCirc);
	}
	
	public void RightHeavy () {
		returnBtn.SetActive(false);
		isRotating = true;
		transform.GetChild (0).DOLocalRotate (new Vector3 (0, 0, -10), 0.7f, RotateMode.Fast).SetEase (Ease.OutCirc).OnKill (delegate () {
			isRotating = false;
			returnBtn.SetActive(true);
		});
		transform.GetChild (0).GetChild (0).DOLocalRotate (new Vector3 (0, 0, 10), 0.7f).SetEase (Ease.OutCirc);
		transform.GetChild (0).GetChild (1).DOLocalRotate (new Vector3 (0, 0, 10), 0.7f).SetEase (Ease.OutCirc);
	}


	/// <summary>
	/// Only the object selected in the scene manager whose name equals PutItemName is accepted. The
	/// first call shows the item and adds 35. Each later call grows it by 0.06 and adds another 35,
	/// and growth stops once its scale equals 0.62.
	/// </summary>
	public void PutItem(){
		if (!isRotating) {
			GameObject selectObj = gameSceneManager.instance.GetSelectOBJ();
			if(selectObj!=null && selectObj.name == PutItemName){
				if(item.activeSelf){
					if(item.transform.localScale != Vector3.one*0.62f){
						item.transform.localScale +=  Vector3.one*0.06f;
						LeftWeight +=35;
					}
				}else{
					 item.SetActive(true);
					 LeftWeight += 35;
					HasItem = true;
				}
			}
		}
	}
	/// <summary>
	/// Returns every placed weight to the source row by index, hides the item and restores its
	/// starting scale.
	/// </summary>
	public void RemoveItem(){
		if (!isRotating) {
			for (int i = 0; i < weightsOnLeft.childCount; i++)
			{
				if(weightsOnLeft.GetChild(i).gameObject.activeSelf)
				{
					weightsOnLeft.GetChild(i).gameObject.SetActive(false);
					transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
				}
			}
			for (int i = 0; i < weightsOnRight.childCount; i++)
			{
				if(weightsOnRight.GetChild(i).gameObject.activeSelf)
				{
					weightsOnRight.GetChild(i).gameObject.SetActive(false);
					transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
				}
			}
			transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
			transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);


			transform.GetChild(1).GetChild(WeightScript.SelectedWeightIndex).GetChild(0).gameObject.SetActive(false);
			addItemClick.SetActive(true);
			item.SetActive(false);
			item.transform.localScale = Vector3.one*0.2f;
			HasItem = false;
			leftHasWeight = false;
			// Levels the beam when the sides differ. The totals are then zeroed through the fields
			// rather than the setters, so no further tween starts.
			if(LeftWeight != RightWeight)
			{
				Balanced();
			}
			leftWeight = 0;
			rightWeight = 0;
		}

	}
}
