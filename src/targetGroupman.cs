/*
 * Tracks an object passing through this area. enter toggles inWord, and exit toggles it back only
 * when the object leaving is the one that entered. When a later entry differs from the recorded
 * exit object, the grandparent receives isGo with this object's numeric name minus one; for
 * example, "3" gives 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class targetGroupman : MonoBehaviour
{
    public  bool inWord;

    private GameObject enterObj;
    private GameObject ExitObj;

    public void enter(GameObject go)
    {
        print("进来了");
        enterObj = go;
        inWord = !inWord;

        if (ExitObj != null && enterObj!= ExitObj)
        {

            print("走完了--" + gameObject.name);
            transform.parent.parent.SendMessage("isGo", int.Parse(gameObject.name) - 1);

            ExitObj = null;
            enterObj = null;
        }
    }

    public void exit(GameObject go)
    {
        print("出去了");
        ExitObj = go;
        if (enterObj == ExitObj)
            inWord = !inWord;

    }

    public void init()
    {
        inWord = false;
        enterObj = null;
        ExitObj = null;
    }
}
