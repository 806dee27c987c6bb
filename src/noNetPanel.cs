/*
 * Shows a no-network notice with a single leave button. Awake pops the panel in, fills four text
 * entries and registers the button. Any click quits the application.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class noNetPanel : MonoBehaviour
{
    Transform root;
    Transform closeGame_btn;
    void Awake()
    {
        root = transform.Find("root");

        closeGame_btn = root.Find("leaveGame");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(closeGame_btn, Click);

        root.Find("taitl").GetComponent<Text>().text = otherInfo.getInfo(14);
        root.Find("miaoshu").GetComponent<Text>().text = otherInfo.getInfo(15);
        root.Find("121").GetComponent<Text>().text = otherInfo.getInfo(16);
        root.Find("leaveGame/Text").GetComponent<Text>().text = otherInfo.getInfo(17);
    }

    void Click(Transform tr)
    {
        // Only the leave button is registered, so every click here quits the application.
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
