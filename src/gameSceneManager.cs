using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inventory of the game scene. Each held item is a child of this object named after the item,
/// with a child "daoju" (its icon) and a child "sele" (the selection mark, active while selected).
/// A click on an item selects it; a click on the selected one deselects it.
/// </summary>
public class gameSceneManager : MonoBehaviour
{
    public static gameSceneManager instance;
    GameObject selectOBJ;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ArrayList inventory = SQLManager.GetInstance().GetInventory();
        for (int i = 0; i < inventory.Count; i++)
        {
            addItem((string)inventory[i]);
        }
    }

    /// <summary>
    /// Adds the item and records it held; a copy of from (when given) flies to it.
    /// </summary>
    public void getItem(Transform from, string name, int count = 1)
    {
        SQLManager.GetInstance().ChangeGetItemState(name, GameManager.cur_level, true);
        Transform item = addItem(name);
        if (from != null)
        {
            Transform fly = Instantiate(from, from.position, from.rotation, uiManager.instance.transform);
            fly.gameObject.SetActive(true);
            fly.DOMove(item.position, 0.5f).OnKill(() => { Destroy(fly.gameObject); });
        }
    }

    Transform addItem(string name)
    {
        Transform item = transform.Find(name);
        if (item != null)
        {
            return item;
        }
        item = new GameObject(name).transform;
        item.SetParent(transform, false);
        GameObject daoju = new GameObject("daoju");
        daoju.transform.SetParent(item, false);
        daoju.AddComponent<Image>().sprite = GameManager.GetInstance().loadUISpriteByCruLevel(name);
        GameObject sele = new GameObject("sele");
        sele.transform.SetParent(item, false);
        sele.AddComponent<Image>();
        sele.SetActive(false);
        NewEventInterface.AddOnEvent(item, selectClick);
        return item;
    }

    void selectClick(Transform tr)
    {
        if (tr.gameObject == selectOBJ)
        {
            ClearselectItem();
            return;
        }
        ClearselectItem();
        selectOBJ = tr.gameObject;
        tr.Find("sele").gameObject.SetActive(true);
    }

    public GameObject GetSelectOBJ()
    {
        return selectOBJ;
    }

    public void ClearselectItem()
    {
        if (selectOBJ != null)
        {
            selectOBJ.transform.Find("sele").gameObject.SetActive(false);
        }
        selectOBJ = null;
    }

    /// <summary>
    /// Deselects the item; with remove it also leaves the inventory (at once, so the same name can
    /// be got again in this frame).
    /// </summary>
    public void useItem(string name, bool remove)
    {
        Transform item = transform.Find(name);
        if (item == null)
        {
            return;
        }
        if (item.gameObject == selectOBJ)
        {
            ClearselectItem();
        }
        if (remove)
        {
            item.SetParent(null);
            Destroy(item.gameObject);
            SQLManager.GetInstance().ChangeGetItemState(name, GameManager.cur_level, false);
        }
    }
}
