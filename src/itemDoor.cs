/*
 * Tapping btn while the selected inventory object's name equals itemName advances to the next
 * level through GameManager.passLevel; any other tap only writes debug logs.
 */
using UnityEngine;

public class itemDoor : baseGuizi {
    public Transform btn;
    public string itemName;
    // Use this for initialization
    void Start () {
        NewEventInterface.AddOnEvent(btn, click);
	}

    void click(Transform go) {
        Debug.Log(1);
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        Debug.Log(seleOBJ?.name);
        Debug.Log(itemName);
        if (seleOBJ != null) {
            if (seleOBJ.name.Equals(itemName)) {
                GameManager.passLevel(GameManager.cur_level + 1);
            }
        }
    }
}
