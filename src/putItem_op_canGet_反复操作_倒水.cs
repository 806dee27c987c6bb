/*
 * Lets the player fill a measuring cup slot by using a listed item on a single button, and
 * persists which item each slot shows. Start restores the saved slot string, or defValue, and
 * activates the named child under each slot, then wires the button at btn/1 to Click. useItem
 * checks the selected item, the operation gate and the current water amount, shows the item in
 * slot 1, and calls checkIsOk to save the new layout and pick which completion lists apply. onOpen
 * then runs on a one-second timer, and isoping blocks another use until it fires.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class putItem_op_canGet_反复操作_倒水 : baseGuizi
{
    private Transform click_btn1;
    private Transform itemRoot;
    [Tooltip("使用道具的名字")]
    public string useItems;
    [Header("如果有默认值就填写，格式(那一个空位有道具就些道具名字，没有用null来补)item1Name,null,null,item2Name,null")]
    public string defValue;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    [Tooltip("完成后是否可以继续操作")]
    public bool OverCanOP;
    public bool animPut;
    /// <summary>
    /// Key under which the comma-separated slot layout is saved and read back.
    /// </summary>
    public string saveCanGetPutOpIndex;
    private bool isCanNotOP;
    public string selfName;
    public int shui_defValue;
    /// <summary>
    /// useItem refuses to add more once getCurWolt(selfName) reaches this amount.
    /// </summary>
    public int shui_maxLevel;
    /// <summary>
    /// True from a successful use until the one-second timer has called onOpen.
    /// </summary>
    private bool isoping;
    public GameObject[] 放置后要完成的操作;
    public GameObject[] 放置后要关闭的操作;
    public GameObject[] 拾取后要完成的操作;
    public GameObject[] 拾取后要关闭的操作;
    public event EventHandler clickEvent;
    public delegate void EventHandler();
    public event EventHandler cantOPEvent;

    void Start()
    {
        setLevelInGame();
        itemRoot = transform.Find("itemRoot");

        string cur_level_info = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, defValue);
        print(cur_level_info);

        string[] slotItems = cur_level_info.Split(',');

        for (int i = 0; i < itemRoot.childCount; i++)
        {
            //预设贴_bge的信息
            //使用道具的名字
            if (slotItems.Length == itemRoot.childCount && slotItems[i] != "null" && slotItems[i] != "-1")
            {
                Transform tr = itemRoot.GetChild(i);
                if (tr == null)
                    continue;
                tr.gameObject.SetActive(true);

                //显示设置当前师父有水的量杯，主要显示量杯里面有水的状态
                Transform trItem = itemRoot.GetChild(i).Find(slotItems[i]);
                if (trItem == null)
                    continue;
                trItem.gameObject.SetActive(true);
            }
        }


        string[] useItem = useItems.Split(',');

        click_btn1 = transform.Find("btn/1");

        NewEventInterface.AddOnEvent(click_btn1, Click);


    }

    private void Click(Transform tr)
    {
        // Once isOver is set, clicks are ignored unless OverCanOP allows further operation.
        if (isOver == true && OverCanOP != true)
        {
            return;
        }
        int index = 0;

        // Only the btn/1 child maps to a slot. Any other transform leaves index at 0 and does
        // nothing.
        if (tr == click_btn1)
            index = 1;

        if (index != 0)
        {
            useItem(index);
        }
    }

    /// <summary>
    /// 获得tr下激活的子物体
    /// </summary>
    /// <param name="tr"></param>
    /// <returns></returns>
    private Transform GetActiveChild(Transform tr)
    {
        // Returns the first active child in child order, or null when no child is active.
        for (int i = 0; i < tr.childCount; i++)
        {
            if (tr.GetChild(i).gameObject.activeSelf == true)
            {
                return tr.GetChild(i);
            }
        }
        return null;
    }

    /// <summary>
    /// 放置道具后完成任务
    /// </summary>
    private void useItem(int itemRootIndex)
    {
        if (isoping)
        {
            return;
        }
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        // useItems is split as a comma list here. A missing selection, or one whose name is not
        // among the entries, raises clickEvent instead.
        if (seleOBJ != null && Array.IndexOf(useItems.Split(','), seleOBJ.name) >= 0)
        {
            if (!GetCanOp())
            {
                if (cantOPEvent != null)
                {
                    cantOPEvent();
                }
                return;
            }

            // The cup named selfName is the target, and nothing is used when its amount is already
            // at shui_maxLevel.
            int cur_shui = getCurWolt(selfName);
            if (cur_shui >= shui_maxLevel)
            {
                return;
            }

            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            int other_cur_level = getCurWolt(seleOBJ.name);

            gameSceneManager.instance.ClearselectItem();
            // Slots are addressed by child name, so the path is "1/<item name>" for the only
            // button. A child with that path must exist, because Find returns null and the next
            // line dereferences it.
            Transform tr1 = itemRoot.Find(itemRootIndex + "/" + seleOBJ.name);
            tr1.gameObject.SetActive(true);
            // checkIsOk runs before the timer, so the saved layout and the chosen completion lists
            // are in place when onOpen fires.
            checkIsOk();

            isoping = true;

            // After 1 s the timer runs onOpen and releases isoping, so the slot can be used again.
            timerManager.GetInstance().addTimer(1, delegate (int timerID, object userData)
            {
                onOpen();
                isoping = false;
            });
            gameSceneManager.instance.useItem(seleOBJ.name, true);



        }
        else
        {
            if (clickEvent != null)
            {
                clickEvent();
            }
        }


    }

    /// <summary>
    /// Empty cups give 0 and full cups give their capacity of 5, 9 or 14. Middle states read the
    /// amount stored under "shui_" plus the full item name, which must parse as an integer, and
    /// unknown names give 0.
    /// </summary>
    private int getCurWolt(string _name)
    {
        if (_name == "g6_5ml_量杯")
        {
            return 0;
        }

        if (_name == "g6_5ml_量杯_中")
        {
            return int.Parse(GetOtherInfo("shui_" + _name, string.Empty, -1, -1));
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
            return int.Parse(GetOtherInfo("shui_" + _name, string.Empty, -1, -1));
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
            return int.Parse(GetOtherInfo("shui_" + _name, string.Empty, -1, -1));
        }

        if (_name == "g6_14ml量杯_空")
        {
            return 0;
        }


        return 0;
    }

    private void over(int ID, System.Object obj)
    {
        onOpen();
        isOver = true;
    }

    private void checkIsOk()
    {
        // Builds one entry per slot: "null" for an inactive slot, otherwise the name of its first
        // active child. For example, three slots where only the second shows child A give
        // "null,A,null".
        string returnStr = string.Empty;

        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (itemRoot.GetChild(i).gameObject.activeSelf == false)
            {
                if (returnStr == string.Empty)
                {
                    returnStr = "null";
                }
                else
                {
                    returnStr += ",null";
                }
            }
            else
            {
                if (returnStr == string.Empty)
                {
                    // An active slot is expected to have an active child, because GetActiveChild
                    // returns null when none is found.
                    returnStr = GetActiveChild(itemRoot.GetChild(i)).name;
                }
                else
                {
                    returnStr = returnStr + "," + GetActiveChild(itemRoot.GetChild(i)).name;
                }
            }
        }
        print(returnStr + "------");
        setLevelInGame();
        // The layout is saved under the level and scene that setLevelInGame has just refreshed.
        SQLManager.GetInstance().ChangePutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, returnStr);

        // An exact match with the useItems string makes the placement lists the base completion
        // lists. Any other layout makes the pickup lists the completion lists.
        if (returnStr != useItems)
        {
            print("asdasdasd---");
            完成后要打开的物体列表 = 拾取后要完成的操作;
            完成后要关闭的物体列表 = 拾取后要关闭的操作;
        }
        else
        {
            完成后要打开的物体列表 = 放置后要完成的操作;
            完成后要关闭的物体列表 = 放置后要关闭的操作;
        }
    }
}
