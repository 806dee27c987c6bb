using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A black screen with a text; when it ends the game is in another scene and a talk may follow.
/// </summary>
public class BlackScreen : MonoBehaviour
{
    public void show(int toscreen, int talkId, string text, float time)
    {
        GetComponent<Text>().text = text;
        StartCoroutine(over(toscreen, talkId, time));
    }

    IEnumerator over(int toscreen, int talkId, float time)
    {
        yield return new WaitForSeconds(time);
        GameManager.cur_scene = toscreen;
        GameManager.GetInstance().SetCurScene(toscreen);
        if (talkId != 0)
        {
            GameManager.GetInstance().showTalk(talkId);
        }
        Destroy(gameObject);
    }
}
