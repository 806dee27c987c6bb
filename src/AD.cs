using UnityEngine;

/// <summary>
/// Shows the more-games panel under Canvas_ui/Root as soon as this object starts.
/// </summary>
public class AD : baseGuizi {

	// Use this for initialization
	void Start () {
        MoreGameManager.GetInstance().showGameAD("Prefabs/public/gameMoreGame", "Canvas_ui/Root");
    }
}
