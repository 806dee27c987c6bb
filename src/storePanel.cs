using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store: root/items holds a button per product, each named by its product id, with a "Text"
/// that shows what it is and its price.
/// </summary>
public class storePanel : MonoBehaviour
{
    public static storePanel instances;
    Transform root;
    Transform items;
    Transform close_btn;

    void Awake()
    {
        instances = this;
        root = transform.Find("root");
        items = root.Find("items");
        close_btn = root.Find("close");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(close_btn, Click);
        foreach (Transform item in items)
        {
            item.Find("Text").GetComponent<Text>().text = PayManager.productBoby[item.name] + " " + GameManager.payManager.GetPrice(item.name);
            NewEventInterface.AddOnEvent(item, Click);
        }
        if (PlayerPrefs.GetInt("firstPay", 0) == 1)
        {
            heidFirstBuy();
        }
    }

    /// <summary>
    /// The first recharge can be bought once.
    /// </summary>
    public void heidFirstBuy()
    {
        items.Find(PayManager.FRISTPAY).gameObject.SetActive(false);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        }
        else
        {
            GameManager.GetInstance().BuyProduct(tr.name);
        }
    }
}
