/*
 * Lets the player place listed items into fixed slots by using them on a click area, saves each
 * placement, and opens once every slot is shown. Start restores saved placements. Click validates
 * the selected item and shows its slot either at once or after a 0.5 s flight of a cloned icon,
 * which onFlyArrived finishes. It then consumes or deselects the item and saves the placement.
 * Placing g7_木元素球-已激活 also switches the g7_植物种子 slot from its child 1 to its child 2, and
 * checkIsOk runs only after the slot is visible.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class putItem_op_s2_8_chuiDZ : baseGuizi
{
    private Transform click_btn;
    private Transform itemRoot;
    [Header("使用道具的名字")]
    public string[] useItems;
    [Header("使用道具后不销毁道具")]
    public bool 不销毁道具;
    private bool isOver;
    public event EventHandler clickEvent;
    public delegate void EventHandler();
    public event EventHandler cantOPEvent;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;

    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;

    public bool IsButtonClick;

    private ArrayList useList = new ArrayList();

    void Start()
    {
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        if (IsButtonClick)
        {
            if (click_btn.GetComponent<UnityEngine.UI.Button>() == null)
            {
                click_btn.gameObject.AddComponent<UnityEngine.UI.Button>();
            }
            NewEventInterface.AddOnEvent(click_btn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(click_btn, Click);
        }

        // Each saved item is shown again, including the seed swap for g7_木元素球-已激活, so reloading
        // restores the same state.
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
            string tempClickKey = GetPutItemSaveKey(useItems[i]);
            if (useItems[i] != string.Empty && SQLManager.GetInstance().GetPutItemState(tempClickKey, LevelInGame, sceneInGame))
            {
                itemRoot.Find(useItems[i]).gameObject.SetActive(true);

                if (useItems[i] == "g7_木元素球-已激活")
                {
                    itemRoot.Find("g7_植物种子/2").gameObject.SetActive(true);
                    itemRoot.Find("g7_植物种子/1").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 得到格式化的key
    /// </summary>
    private string GetPutItemSaveKey(string key)
    {
        string saveKey = key;
        // Appends putItem_itemKey when it is set, or else saveOpenInfoKey when that is set. Start
        // and Click both use this, so the keys they save and check match.
        if (putItem_itemKey == string.Empty)
        {
            if (saveOpenInfoKey != string.Empty)
            {
                saveKey += (saveOpenInfoKey);
            }
        }
        else
        {
            saveKey += (putItem_itemKey);
        }
        return saveKey;
    }

    private void Click(Transform tr)
    {
        if (isOver == true)
        {
            return;
        }
        if (tr == click_btn)
        {
            GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (seleOBJ != null && useList.Contains(seleOBJ.name))
            {
                if (!GetCanOp())
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }
                string clickKey = GetPutItemSaveKey(seleOBJ.name);
                // An item already saved as placed is not placed again.
                if (SQLManager.GetInstance().GetPutItemState(clickKey, LevelInGame, sceneInGame))
                    return;

                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

                if (putFlyAnim)
                {
                    // The flying icon is a copy of the item's daoju child, reparented under the UI
                    // manager's transform. It is destroyed when its 0.5 s move is killed, which
                    // also happens on completion.
                    Transform item = seleOBJ.transform.Find("daoju");
                    Transform ItemClone;
                    ItemClone = GameObject.Instantiate(item, item.position, item.rotation, item.parent);
                    ItemClone.SetParent(uiManager.instance.transform);
                    // onFlyArrived activates the slot after 0.5 s, matching the flight time.
                    timerManager.GetInstance().addTimer(0.50f, onFlyArrived, itemRoot.Find(seleOBJ.name));
                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(delegate ()
                    {
                        GameObject.DestroyObject(ItemClone.gameObject);
                    });
                }
                else
                {
                    itemRoot.Find(seleOBJ.name).gameObject.SetActive(true);
                    if (seleOBJ.name == "g7_木元素球-已激活")
                    {
                        itemRoot.Find("g7_植物种子/2").gameObject.SetActive(true);
                        itemRoot.Find("g7_植物种子/1").gameObject.SetActive(false);
                    }
                    // Pop-in: alpha and scale are set to 0 instantly, then both tween to 1 over
                    // 0.3 s with an overshooting ease. Only slots with an Image get this.
                    if (animPut && itemRoot.Find(seleOBJ.name).GetComponent<UnityEngine.UI.Image>() != null)
                    {
                        itemRoot.Find(seleOBJ.name).GetComponent<UnityEngine.UI.Image>().DOFade(0, 0);
                        itemRoot.Find(seleOBJ.name).DOScale(0f, 0f);
                        itemRoot.Find(seleOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(seleOBJ.name).GetComponent<UnityEngine.UI.Image>().DOFade(1, 0.3f);
                    }
                }

                // With the fly animation, the completion check runs in onFlyArrived once the item is
                // visible.
                if (!putFlyAnim && checkIsOk())
                {
                    // With animPut, onOpen and isOver come 0.5 s later through over, after the 0.3
                    // s pop-in has ended.
                    if (animPut)
                    {
                        timerManager.GetInstance().addTimer(0.50f, over);
                    }
                    else
                    {
                        onOpen();
                        isOver = true;
                    }
                }

                // The item is consumed unless 不销毁道具 is set, in which case only the selection is
                // cleared.
                if (!不销毁道具)
                {
                    gameSceneManager.instance.useItem(seleOBJ.name, true);
                }
                else
                {
                    gameSceneManager.instance.ClearselectItem();
                }
                // The placement is saved at once, even while the fly animation is still running.
                SQLManager.GetInstance().ChangePutItemState(clickKey, LevelInGame, sceneInGame, true);
            }
            else
            {
                // A missing or unlisted selection raises clickEvent and shows noNothingToPutOBJ
                // when it is assigned.
                if (clickEvent != null)
                {
                    clickEvent();
                }
                if (noNothingToPutOBJ != null)
                {
                    noNothingToPutOBJ.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Runs when the placement timer fires, with the slot transform as user data. It repeats the
    /// immediate path's seed swap, pop-in and completion check, but waits 0.3 s rather than 0.5 s
    /// before calling over.
    /// </summary>
    private void onFlyArrived(int id, System.Object tr1)
    {
        var tr = (Transform)tr1;
        tr.gameObject.SetActive(true);
        if (tr.name == "g7_木元素球-已激活")
        {
            itemRoot.Find("g7_植物种子/2").gameObject.SetActive(true);
            itemRoot.Find("g7_植物种子/1").gameObject.SetActive(false);
        }
        if (animPut && tr.GetComponent<UnityEngine.UI.Image>() != null)
        {
            tr.GetComponent<UnityEngine.UI.Image>().DOFade(0, 0);
            tr.DOScale(0f, 0f);
            tr.DOScale(1, 0.3f).SetEase(Ease.OutBack);
            tr.GetComponent<UnityEngine.UI.Image>().DOFade(1, 0.3f);
        }
        if (checkIsOk())
        {
            if (animPut)
            {
                timerManager.GetInstance().addTimer(0.3f, over);
            }
            else
            {
                onOpen();
                isOver = true;
            }
        }
    }

    private void over(int ID, System.Object obj)
    {
        onOpen();
        isOver = true;
    }

    /// <summary>
    /// Reports complete only when every child of itemRoot is active, so an itemRoot with no
    /// children counts as complete.
    /// </summary>
    private bool checkIsOk()
    {
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (itemRoot.GetChild(i).gameObject.activeSelf == false)
            {
                return false;
            }
        }
        return true;
    }
}
