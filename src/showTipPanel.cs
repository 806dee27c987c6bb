using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the text of a talk; a click closes it.
/// </summary>
public class showTipPanel : MonoBehaviour
{
    void Awake()
    {
        NewEventInterface.AddOnEvent(transform, Click);
    }

    public void showTalk(int id)
    {
        GetComponent<Text>().text = talkText(id);
    }

    /// <summary>
    /// The texts of the talk's lines ("speaker|text"), one a line.
    /// </summary>
    public static string talkText(int id)
    {
        string text = string.Empty;
        foreach (string line in talkInfos.getTalkList(id))
        {
            text += line.Split('|')[1] + "\n";
        }
        return text.Trim();
    }

    void Click(Transform tr)
    {
        Destroy(gameObject);
    }
}
