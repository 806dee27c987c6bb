/*
 * Pours water from the selected measuring cup into the cup this panel was opened for, and swaps
 * both cups' inventory items to the names for their new fill states. OnEnable records the target
 * cup in selfName and shows its level; when nothing is selected, it instead hands the parent
 * controller its return child. Start wires the click area and restores saved slot items. Click
 * computes the target's free space and moves as much as fits, storing partial amounts under a key
 * shared by every state of one cup size. The name tables map each cup name to a display level, a
 * storage key, and its name after filling or emptying.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class putItem_op_daoshui : baseGuizi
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

    public string selfName;
    private ArrayList useList = new ArrayList();

    public int shui_maxLevel;

    private bool isoping;

    public Transform valueShowRoot;

    public GameObject[] 放置后要完成的操作;//从机关谜底1开始
    public GameObject[] 放置后要关闭的操作;//从机关谜底1开始
    void OnEnable()
    {
        base.OnEnable();
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        // With no selected cup there is nothing to pour. If the grandparent holds an
        // Event_guiziContl and is active, its return child is passed to that controller's Click.
        if (seleOBJ == null)
        {
            Event_guiziContl eventCon = transform.parent.parent.GetComponent<Event_guiziContl>();
            if (eventCon != null)
            {
                if (transform.parent.parent.gameObject.activeSelf == false)
                {
                    return;
                }
                Transform tr = transform.parent.parent.Find("return");
                eventCon.Click(tr);
            }
            return;
        }

        // selfName is the target cup for this session and is renamed in place as its fill state
        // changes.
        selfName = seleOBJ.name;
        valueShowRoot = transform.Find("value");

        initWatel();

    }

    void Start()
    {
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        // With IsButtonClick, the click registers through a UI Button, and one is added when the
        // click child has none. Otherwise the plain event hookup is used.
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

        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
            string tempClickKey = GetPutItemSaveKey(useItems[i]);
            // Slot items saved as placed under their formatted key are shown again, and empty
            // entries are skipped.
            if (useItems[i] != string.Empty && SQLManager.GetInstance().GetPutItemState(tempClickKey, LevelInGame, sceneInGame))
            {
                itemRoot.Find(useItems[i]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 得到格式化的key
    /// </summary>
    private string GetPutItemSaveKey(string key)
    {
        // Appends putItem_itemKey when it is set, or else saveOpenInfoKey when that is set. For
        // example, item "cup" with putItem_itemKey "A" gives "cupA".
        string saveKey = key;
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
            // The selected item is the source cup and must be listed in useItems.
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

                string nowSelectItemName = seleOBJ.name;

                print("seleOBJ.name-1111-" + seleOBJ.name);

                // cur_shui is the target's amount, and a target at shui_maxLevel takes nothing.
                int cur_shui = getCurWolt(selfName);
                print(cur_shui);
                print(shui_maxLevel);
                if (cur_shui >= shui_maxLevel)
                {
                    return;
                }

                int other_cur_level = getCurWolt(seleOBJ.name);
                print("other_cur_level" + other_cur_level);

                // An empty source cup has nothing to pour, and a cup does not pour into itself.
                if (other_cur_level == 0 || nowSelectItemName == selfName)
                {
                    return;
                }

                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

                // freeSpace decides the case. A source holding exactly that much fills the target
                // and empties itself. A larger source fills the target and keeps the rest. A
                // smaller source is poured out entirely.
                int freeSpace = shui_maxLevel - cur_shui;

                if (other_cur_level >= freeSpace)
                {
                    // Exact fit example: a 9ml target holding 4 with shui_maxLevel 9 has 5 free,
                    // and a full 5ml source holds 5. The target becomes the full 9ml item and the
                    // source the empty 5ml item. No amount is stored, because full and empty names
                    // carry fixed values.
                    if (other_cur_level == freeSpace)
                    {
                        print("直接倒满了");
                        // Each swap removes the old item before getItem adds the renamed one.
                        gameSceneManager.instance.useItem(selfName, true);
                        //得到新的对象
                        selfName = GetNewItem_have(selfName, true);

                        print("huode--" + selfName);

                        gameSceneManager.instance.getItem(null, selfName);

                        print("seleOBJ.name--" + nowSelectItemName);
                        print("huode--" + GetNewItem_pull(nowSelectItemName, true));

                        gameSceneManager.instance.getItem(null, GetNewItem_pull(nowSelectItemName, true));
                    }
                    else
                    {

                        // Overflow example: a 9ml target holding 4 has 5 free, and a full 14ml
                        // source holds 14. The target becomes the full 9ml item, 14 − 5 = 9 is
                        // stored under shui_14ml, and the source becomes the middle 14ml item.
                        gameSceneManager.instance.useItem(selfName, true);
                        //得到新的对象
                        selfName = GetNewItem_have(selfName, true);
                        gameSceneManager.instance.getItem(null, selfName);

                        SetOtherInfo("shui_" + GetKey(nowSelectItemName), string.Empty + (other_cur_level - freeSpace));

                        print(nowSelectItemName + "---" + (other_cur_level - freeSpace));

                        gameSceneManager.instance.getItem(null, GetNewItem_pull(nowSelectItemName, false));
                    }


                }
                else
                {
                    print("没倒满");
                    // Partial pour: only an empty target changes its name, to the middle state,
                    // and a middle target keeps its name. The sum is then stored under the
                    // target's key. For example, an empty 9ml target and a full 5ml source store 5
                    // under shui_9ml, and the source becomes the empty 5ml item.
                    if (cur_shui == 0)
                    {
                        gameSceneManager.instance.useItem(selfName, true);

                        //得到新的对象
                        selfName = GetNewItem_have(selfName, false);

                        gameSceneManager.instance.getItem(null, selfName);
                    }

                    //写入已经存在值
                    SetOtherInfo("shui_" + GetKey(selfName), string.Empty + (other_cur_level + cur_shui));
                    print(selfName + "---" + (other_cur_level + cur_shui));
                    gameSceneManager.instance.getItem(null, GetNewItem_pull(nowSelectItemName, true));

                }

                print("使用" + nowSelectItemName);
                // The source is removed last, by the name captured before any swap, after its
                // renamed replacement has been added.
                gameSceneManager.instance.useItem(nowSelectItemName, true);

                // The level display is refreshed from the new selfName. onOpen runs after every
                // pour without setting isOver, so pouring can repeat.
                initWatel();

                onOpen();

            }
        }
    }

    /// <summary>
    /// Hides every child of valueShowRoot, then shows the one named by the level digit 0, 1 or 2.
    /// Children with those names must exist under value.
    /// </summary>
    private void initWatel()
    {
        for (int i = 0; i < valueShowRoot.childCount; i++)
        {
            valueShowRoot.GetChild(i).gameObject.SetActive(false);
        }

        valueShowRoot.Find(string.Empty + GetWaltLevel(selfName)).gameObject.SetActive(true);
    }

    /// <summary>
    /// Gives a display level only: 0 for empty, 1 for partly filled and 2 for full, whatever the
    /// cup size. Unknown names give 0.
    /// </summary>
    private int GetWaltLevel(string _name)
    {
        if (_name == "g6_5ml_量杯")
        {
            return 0;
        }

        if (_name == "g6_5ml_量杯_中")
        {
            return 1;
        }

        if (_name == "g6_5ml_量杯_满")
        {
            return 2;
        }

        if (_name == "g6_9ml量杯_空")
        {
            return 0;
        }

        if (_name == "g6_9ml量杯_中")
        {
            return 1;
        }

        if (_name == "g6_9ml量杯_满")
        {
            return 2;
        }

        if (_name == "g6_14ml量杯_满")
        {
            return 2;
        }
        if (_name == "g6_14ml量杯_中")
        {
            return 1;
        }

        if (_name == "g6_14ml量杯_空")
        {
            return 0;
        }

        return 0;
    }

    private int GetMaxWalt(string _name)
    {
        if (_name == "g6_5ml_量杯" || _name == "g6_5ml_量杯_中" || _name == "g6_5ml_量杯_满")
        {
            return 5;
        }

        if (_name == "g6_9ml量杯_空" || _name == "g6_9ml量杯_中" || _name == "g6_9ml量杯_满")
        {
            return 9;
        }

        if (_name == "g6_14ml量杯_满" || _name == "g6_14ml量杯_中" || _name == "g6_14ml量杯_空")
        {
            return 14;
        }
        return 0;
    }

    /// <summary>
    /// Gives the target's name after it receives water: the full state when isFull, otherwise the
    /// middle state, and a middle cup keeps its name. The empty 14ml cup maps to its middle state
    /// either way, and unknown names give an empty string.
    /// </summary>
    private string GetNewItem_have(string _name, bool isFull)
    {
        if (_name == "g6_5ml_量杯_中")
        {
            if (isFull)
            {
                return "g6_5ml_量杯_满";
            }
            else
            {
                return _name;
            }
        }

        if (_name == "g6_5ml_量杯")
        {
            if (isFull)
            {
                return "g6_5ml_量杯_满";
            }
            else
            {
                return "g6_5ml_量杯_中";
            }
        }

        if (_name == "g6_9ml量杯_中")
        {
            if (isFull)
            {
                return "g6_9ml量杯_满";
            }
            else
            {
                return _name;
            }
        }

        if (_name == "g6_9ml量杯_空")
        {
            if (isFull)
            {
                return "g6_9ml量杯_满";
            }
            else
            {
                return "g6_9ml量杯_中";
            }
        }

        if (_name == "g6_14ml量杯_空")
        {
            return "g6_14ml量杯_中";
        }

        if (_name == "g6_14ml量杯_中")
        {
            if (isFull)
            {
                return "g6_14ml量杯_满";
            }
            else
            {
                return _name;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Gives the source's name after pouring: the empty state when isAllPull, otherwise the middle
    /// state, and a middle cup keeps its name. The full 14ml cup maps to its middle state either
    /// way.
    /// </summary>
    private string GetNewItem_pull(string _name, bool isAllPull)
    {
        if (_name == "g6_5ml_量杯_中")
        {
            if (isAllPull)
            {
                return "g6_5ml_量杯";
            }
            else
            {
                return _name;
            }
        }
        if (_name == "g6_5ml_量杯_满")
        {
            if (isAllPull)
            {
                return "g6_5ml_量杯";
            }
            else
            {
                return "g6_5ml_量杯_中";
            }
        }

        if (_name == "g6_9ml量杯_中")
        {
            if (isAllPull)
            {
                return "g6_9ml量杯_空";
            }
            else
            {
                return _name;
            }
        }

        if (_name == "g6_9ml量杯_满")
        {
            if (isAllPull)
            {
                return "g6_9ml量杯_空";
            }
            else
            {
                return "g6_9ml量杯_中";
            }
        }


        if (_name == "g6_14ml量杯_满")
        {
            return "g6_14ml量杯_中";
        }

        if (_name == "g6_14ml量杯_中")
        {
            if (isAllPull)
            {
                return "g6_14ml量杯_空";
            }
            else
            {
                return _name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Every state of one cup size shares one key, so an amount stored under "shui_9ml" survives
    /// the item being renamed between its empty, middle and full names.
    /// </summary>
    private string GetKey(string _name)
    {
        if (_name == "g6_5ml_量杯")
        {
            return "5ml";
        }

        if (_name == "g6_5ml_量杯_中")
        {
            return "5ml";
        }

        if (_name == "g6_5ml_量杯_满")
        {
            return "5ml";
        }

        if (_name == "g6_9ml量杯_空")
        {
            return "9ml";
        }

        if (_name == "g6_9ml量杯_中")
        {
            return "9ml";
        }

        if (_name == "g6_9ml量杯_满")
        {
            return "9ml";
        }


        if (_name == "g6_14ml量杯_满")
        {
            return "14ml";
        }

        if (_name == "g6_14ml量杯_中")
        {
            return "14ml";
        }

        if (_name == "g6_14ml量杯_空")
        {
            return "14ml";
        }

        return string.Empty;
    }

    /// <summary>
    /// Empty and full names give fixed amounts. Middle names read the stored amount for their size:
    /// an empty stored string gives 0, and any other value must parse as an integer.
    /// </summary>
    private int getCurWolt(string _name)
    {
        if (_name == "g6_5ml_量杯")
        {
            return 0;
        }

        if (_name == "g6_5ml_量杯_中")
        {
            return GetOtherInfo("shui_" + GetKey(_name), string.Empty) == string.Empty ? 0 : int.Parse(GetOtherInfo("shui_" + GetKey(_name), string.Empty));
        }

        if (_name == "g6_5ml_量杯_满")
        {
            return 5;
        }

        if (_name == "g6_9ml量杯_空")
        {
            return 0;
        }

        if (_name == "g6_9ml量杯_中")
        {
            return GetOtherInfo("shui_" + GetKey(_name), string.Empty) == string.Empty ? 0 : int.Parse(GetOtherInfo("shui_" + GetKey(_name), string.Empty));
        }

        if (_name == "g6_9ml量杯_满")
        {
            return 9;
        }


        if (_name == "g6_14ml量杯_满")
        {
            return 14;
        }


        if (_name == "g6_14ml量杯_中")
        {
            return GetOtherInfo("shui_" + GetKey(_name), string.Empty) == string.Empty ? 0 : int.Parse(GetOtherInfo("shui_" + GetKey(_name), string.Empty));
        }

        if (_name == "g6_14ml量杯_空")
        {
            return 0;
        }


        return 0;
    }

}
