/*
 * Fills a scrolling strip of small game icons from MoreGameManager's icon maps and opens the
 * matching URL when one is tapped. Awake clones a hidden template for each icon key and names each
 * clone's image after its key, which Click uses to look up the URL. Closing scales the panel to
 * zero and destroys it once the tween ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class homeMoreGame : MonoBehaviour {
    Transform close_btn1;
    Transform root;
    private Transform itemClone;
    private Transform Content;
    Text TitleText;
    string appl;
    void Awake()
    {
        itemClone = transform.Find("root/item");
        root = transform.Find("root");
        Content = root.Find("Scroll View/Viewport/Content");
        initGameList();
    }

    void initGameList()
    {
        // Keys land in their own slot, so keys 1 to Count+1 are visited in ascending order and
        // zero-valued empty slots are skipped.
        int[] keys = new int[MoreGameManager.GetInstance().iconInfo_icon.Count + 2];
        foreach (var key in MoreGameManager.GetInstance().iconInfo_icon.Keys)
        {
            keys[key] = key;
        }
        for (int j = 0; j < keys.Length; j++)
        {
            if (keys[j] != 0)
            {
                var current = Instantiate(itemClone);
                current.Find("Image").GetComponent<Image>().sprite = MoreGameManager.GetInstance().iconInfo_icon[j];
                NewEventInterface.AddOnEvent(current.Find("Image"), Click, "ButtononClick");

                current.Find("Image").name = j + "";
                current.gameObject.SetActive(true);
                current.SetParent(Content, false);
            }
        }

        // Width grows by 138 per URL entry, so the content spans every icon when the URL and icon
        // counts match.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(138 * MoreGameManager.GetInstance().urlList_icon.Count, Content.GetComponent<RectTransform>().sizeDelta.y);
    }



    public void onClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn1)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => {
                Destroy(gameObject);
            });
        }
    }
    void Click(Transform tr)
    {
        string url = MoreGameManager.GetInstance().urlList_icon[tr.name];
        Application.OpenURL(url.Trim());

    }
    void Click1(Transform tr)
    {
        string url = MoreGameManager.GetInstance().urlList_icon[tr.parent.name];
        Application.OpenURL(url.Trim());

    }
    // Update is called once per frame
    void Update () {
		
	}
}
