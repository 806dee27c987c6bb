using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the text of a talk for a while, closes, then calls back.
/// </summary>
public class showTipPanel_new : MonoBehaviour
{
    public delegate void OverCallback();

    public void showTalk(int id, float time, OverCallback cb)
    {
        GetComponent<Text>().text = showTipPanel.talkText(id);
        StartCoroutine(over(time, cb));
    }

    IEnumerator over(float time, OverCallback cb)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
        if (cb != null)
        {
            cb();
        }
    }
}
