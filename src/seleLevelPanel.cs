using UnityEngine;

/// <summary>
/// The level select (a scene object under homePanel): buttons "1".."10", each with a "lock" mark,
/// and "return" back to home. An unlocked level loads; a locked one offers its unlock.
/// </summary>
public class seleLevelPanel : MonoBehaviour
{
    public static seleLevelPanel instance;
    Transform return_btn;

    void Awake()
    {
        instance = this;
        return_btn = transform.Find("return");
        NewEventInterface.AddOnEvent(return_btn, Click);
        for (int i = 1; i <= GameManager.Max_level; i++)
        {
            NewEventInterface.AddOnEvent(transform.Find(i + ""), Click);
        }
    }

    void OnEnable()
    {
        Unlock();
    }

    bool isUnlock(int level)
    {
        return level == 1 || GameManager.GetLevelState(level) == 1;
    }

    /// <summary>
    /// Redraws the lock marks.
    /// </summary>
    public void Unlock()
    {
        for (int i = 1; i <= GameManager.Max_level; i++)
        {
            transform.Find(i + "/lock").gameObject.SetActive(!isUnlock(i));
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == return_btn)
        {
            gameObject.SetActive(false);
            homePanel.instance.show();
            return;
        }
        int level = int.Parse(tr.name);
        if (isUnlock(level))
        {
            GameManager.GetInstance().loadLevel(level);
        }
        else
        {
            GameManager.GetInstance().showUnLockBox(level);
        }
    }
}
