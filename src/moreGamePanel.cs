/*
 * Builds a list of other games that scrolls sideways, one item for each icon in MoreGameManager.
 * Awake plays a pop-in tween, sets the title and calls initGameList. That method copies a template
 * item for each key and renames its Image child to the key, so the click handlers can look up the
 * link. Clicking the icon or its goto button opens the link.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class moreGamePanel : MonoBehaviour
{
    Transform close_btn1;
    Transform root;
    Transform itemClone;
    Transform Content;
    Text TitleText;
    string appl;
    private void Awake()
    {
        itemClone = transform.Find("root/item");
        root = transform.Find("root");
        Content = root.Find("Scroll View/Viewport/Content");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        TitleText = transform.Find("root/biaoti").GetComponent<Text>();

        NewEventInterface.AddOnEvent(close_btn1, onClick);

        TitleText.text = otherInfo.getInfo(12);

        initGameList();
    }

    /// <summary>
    /// Puts the items in ascending key order by placing each key in the slot at the same index.
    /// Keys must lie between 1 and Count + 1. A key above that throws, and key 0 is treated as an
    /// empty slot, so it is never shown.
    /// </summary>
    private void initGameList()
    {
        // Example: with keys 1, 2 and 3, the array has 5 slots, [0,1,2,3,0], and items are built
        // for 1, 2 and 3 in that order.
        int[] keySlots = new int[MoreGameManager.GetInstance().iconInfo.Count + 2];
        foreach (int key in MoreGameManager.GetInstance().iconInfo.Keys)
        {
            keySlots[key] = key;
        }
        for (int i = 0; i < keySlots.Length; i++)
        {
            if (keySlots[i] == 0)
            {
                continue;
            }
            // Copies the template item, then activates it and moves it under Content. Passing
            // false to SetParent keeps its local layout values.
            Transform item = Instantiate(itemClone);
            item.Find("Image/goto/Text").GetComponent<Text>().text = otherInfo.getInfo(13);
            item.Find("Image").GetComponent<Image>().sprite = MoreGameManager.GetInstance().iconInfo[i];

            NewEventInterface.AddOnEvent(item.Find("Image"), Click, "ButtononClick");
            NewEventInterface.AddOnEvent(item.Find("Image/goto"), Click1, "ButtononClick");
            // The key becomes the object's name, and Click and Click1 use that name to look up
            // urlList.
            item.Find("Image").name = i + string.Empty;

            item.gameObject.SetActive(true);
            item.SetParent(Content, false);

        }
        // Each entry in urlList adds 620 units of width, so 3 links give a content width of 1860.
        Content.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(620 * MoreGameManager.GetInstance().urlList.Count, Content.gameObject.GetComponent<RectTransform>().sizeDelta.y);
    }

    public void onClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        if (tr == close_btn1)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        }
    }

    void Click(Transform tr)
    {
        string url = MoreGameManager.GetInstance().urlList[tr.name];
        Application.OpenURL(url.Trim());
    }
    void Click1(Transform tr)
    {
        // The goto button sits under the renamed Image, so the key comes from its parent's name.
        string url = MoreGameManager.GetInstance().urlList[tr.parent.name];
        Application.OpenURL(url.Trim());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
