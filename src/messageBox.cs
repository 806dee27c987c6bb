/*
 * Confirms buying a level unlock. showBox builds the product id and shows its text and price.
 * Either button plays the click sound and scales the box away, destroying it when the tween is
 * killed; only yes calls BuyProduct.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks whether to buy the unlock of a level; both buttons close it.
/// </summary>
public class messageBox : MonoBehaviour
{
    Transform root;
    Transform yes_btn;
    Transform no_btn;
    string productID;

    void Awake()
    {
        root = transform.Find("root");
        yes_btn = root.Find("yes");
        no_btn = root.Find("no");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        NewEventInterface.AddOnEvent(yes_btn, Click);
        NewEventInterface.AddOnEvent(no_btn, Click);
    }

    public void showBox(int level)
    {
        // Level 4 gives "unlock_level_4", the key used in PayManager.productBoby and GetPrice.
        productID = "unlock_level_" + level;
        root.Find("message").GetComponent<Text>().text = PayManager.productBoby[productID] + " " + GameManager.payManager.GetPrice(productID);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == yes_btn)
        {
            GameManager.GetInstance().BuyProduct(productID);
        }
        root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
    }
}
