/*
 * Manages four ball slots on a door. Clicking a slot either takes back the ball shown there or
 * places the selected inventory item, if one of the slot's children has a name contained in the
 * item's name. The placed item names are kept in putItem, saved through SetOtherInfo as one
 * comma-joined string, and restored in Start. check calls OtherCheck when the slots hold green,
 * red, blue and yellow in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g3_door : baseGuizi
{

    public Transform[] btns;
    public Transform[] showItems;
    /// <summary>
    /// Full inventory names of the placed items, one per slot, with an empty string for an empty
    /// slot.
    /// </summary>
    string[] putItem = new string[4];

    // Use this for initialization
    void Start()
    {
        // The default ",,," splits into four empty entries; a saved entry re-shows each slot child
        // whose name it contains.
        string s = GetOtherInfo("g3_door", ",,,",-1,-1);
        string[] ss = s.Split(',');
        for (int i = 0; i < btns.Length; i++)
        {
            Debug.Log(ss[i]);
            if (ss[i] != string.Empty)
            {
                for (int j = 0; j < btns[i].childCount; j++)
                {
                    if (ss[i].Contains(btns[i].GetChild(j).name))
                    {
                        btns[i].GetChild(j).gameObject.SetActive(true);
                    }
                }
            }
                
            putItem[i] = ss[i];
            NewEventInterface.AddOnEvent(btns[i], click, i);
        }
    }

    void click(Transform go, object[] obj)
    {
        int id = (int)obj[0];
        Debug.Log(id);
        //已经添加过的东西
        GameObject placedBall = hasChildShow(btns[id]);
        GameObject item = gameSceneManager.instance.GetSelectOBJ();
        // A filled slot takes priority: clicking it returns the ball even if another item is
        // selected.
        if (placedBall != null)
        {
            Debug.Log(placedBall.name);
            //sql manager放回数据库
            hasChildShow(btns[id]).SetActive(false);
            // The stored full name, not the child name, goes back to the inventory, so the same
            // copy is restored.
            gameSceneManager.instance.getItem(showItems[id].Find(placedBall.name),putItem[id],1);
            SQLManager.GetInstance().ChangeGetItemState(putItem[id], LevelInGame, true);
            putItem[id] = string.Empty;
        }
        else if (item != null)
        {
            Debug.Log(item.name);
            for (int i = 0; i < btns[id].childCount; i++)
            {
                if (item.name.Contains(btns[id].GetChild(i).name))
                {
                    string key = item.name + saveOpenInfoKey;

                    // A copy of the item's daoju icon is moved under the root UI, keeping its
                    // world position, and flies to the slot in 0.5 s; it is destroyed when its
                    // tween is killed. The timer reveals the slot ball after the same 0.5 s, so it
                    // appears as the copy arrives.
                    Transform icon = item.transform.Find("daoju");
                    Transform ItemClone = Instantiate<Transform>(icon, icon.position, icon.rotation, icon.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);

                    timerManager.GetInstance().addTimer(0.5f, (id1, tr1) =>
                    {
                        Transform slot = tr1 as Transform;
                        slot.gameObject.SetActive(true);
                        if (slot.GetComponent<Image>() != null)
                        {
                            slot.GetComponent<Image>().DOFade(0, 0);
                            slot.DOScale(0, 0);
                            slot.DOScale(1, 0.3f).SetEase(Ease.OutBack);
                            slot.GetComponent<Image>().DOFade(1, 0.3f);
                        }
                    }, btns[id].GetChild(i));
                    ItemClone.DOMove(btns[id].position, 0.5f).OnKill(() => { DestroyObject(ItemClone.gameObject); });

                    putItem[id] = item.name;

                    gameSceneManager.instance.useItem(item.name, true);
                    SQLManager.GetInstance().ChangePutItemState(key, LevelInGame, sceneInGame, true);

                    setSaveValue();
                    check();
                    return;
                }
            }
        }

        // Reached when nothing was placed or a ball was removed, so the save also records a
        // cleared slot.
        setSaveValue();
        check();
    }

    //返回已添加的物品
    GameObject hasChildShow(Transform li)
    {
        for (int i = 0; i < li.childCount; i++)
        {
            if (li.GetChild(i).gameObject.activeSelf)
                return li.GetChild(i).gameObject;
        }
        return null;
    }

    void setSaveValue()
    {
        string s = string.Empty;
        // Joins all entries with commas (for example "a,b,,d" when the third slot is empty), which
        // is the format Start splits.
        for (int i=0;i< putItem.Length - 1; i++)
        {
            s = s+ putItem[i] + ",";
        }
        s += putItem[putItem.Length - 1];
        SetOtherInfo("g3_door", s,-1,-1);
    }

    void check()
    {
        // Order matters: slot 0 green, 1 red, 2 blue, 3 yellow, matched by substring so copy
        // suffixes are ignored.
        if (putItem[0].Contains("g3_greenBall")&& putItem[1].Contains("g3_redBall")&& putItem[2].Contains("g3_blueBall")&& putItem[3].Contains("g3_yellowBall"))
        {
            if (GetCanOp())
            {
                OtherCheck();
            }
        }
    }

}
