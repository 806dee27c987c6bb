/*
 * Builds a scrolling panel of game icons from MoreGameManager, each opening its stored URL when
 * clicked. On Awake the panel slides and scales in, is filled with clones of a hidden template
 * item, and wires its close button. Closing slides it down and destroys it. Icon keys serve as
 * array indices and clone names, which the click handlers use to look up URLs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class gameMoreGame : MonoBehaviour {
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
        root.DOLocalMoveY(0, 0.2f);
        Content = root.Find("Scroll View/Viewport/Content");
        root.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = transform.Find("root/close");
        TitleText = transform.Find("root/biaoti").GetComponent<Text>();
        NewEventInterface.AddOnEvent(close_btn1, onClick);
        TitleText.text = otherInfo.getInfo(12);
        initGameList();
    }

    void initGameList()
    {
        // Each key is stored at its own index, so keys 1 to Count+1 come out in ascending order,
        // and zero slots mean empty. Example: keys 1, 2 and 3 give an array of 5 with slots 1 to 3
        // filled.
        int[] keys = new int[MoreGameManager.GetInstance().iconInfo.Count+2];
        foreach (var key in MoreGameManager.GetInstance().iconInfo.Keys)
        {
            keys[key] = key;
        }
        for (int j = 0; j < keys.Length; j++)
        {
            if (keys[j] != 0)
            {
                var current = Instantiate(itemClone);
                current.Find("Image/goto/Text").GetComponent<Text>().text = otherInfo.getInfo(13);
                current.Find("Image").GetComponent<Image>().sprite = MoreGameManager.GetInstance().iconInfo[j];
                NewEventInterface.AddOnEvent(current.Find("Image"), Click,"ButtononClick");
                NewEventInterface.AddOnEvent(current.Find("Image/goto"), Click1, "ButtononClick");
                // Naming the image after its key lets Click read it directly and Click1 read it
                // through the goto button's parent.
                current.Find("Image").name = j + "";
                current.gameObject.SetActive(true);
                current.SetParent(Content, false);
            }
        }

        // Each entry adds 620 units of width, one per URL.
        Content.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(620 * MoreGameManager.GetInstance().urlList.Count, Content.gameObject.GetComponent<RectTransform>().sizeDelta.y);
    }



    public void onClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn1)
        {
            // Destroy runs in OnKill, which fires once the slide tween ends.
            root.DOLocalMoveY(-640, 0.2f).OnKill(() => {
                Destroy(gameObject);
            });
        }
    }
    void Click(Transform tr)
    {
        string url = MoreGameManager.GetInstance().urlList[tr.name];
        Application.OpenURL(url.Trim());

    }
    void Click1(Transform tr)
    {
        string url = MoreGameManager.GetInstance().urlList[tr.parent.name];
        Application.OpenURL(url.Trim());

    }
    // Update is called once per frame
    void Update () {
		
	}
}
