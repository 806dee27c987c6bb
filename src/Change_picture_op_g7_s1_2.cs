/*
 * Each button in item_btn cycles through its numbered child images, and the puzzle is solved when
 * every button shows the image in ans. Start copies start into lockList, reads the image count
 * from the first button, and calls init. On later enables, OnEnable restores lockList from start
 * and calls init again. init registers Click1 and shows each starting image without sound or
 * checking. Each click advances that button's value and calls changePassWord, which either saves a
 * 0 result through SQLManager or calls success.
 */
using UnityEngine;
using DG.Tweening;

public class Change_picture_op_g7_s1_2 : baseGuizi
{
    public Transform[] item_btn;
    int MAXImage;
    public int[] start;
    public int[] ans;
    bool isInit;
    int[] lockList;

    void Start()
    {
        lockList = new int[start.Length];
        for (int i = 0; i < start.Length; i++)
        {
            lockList[i] = start[i];
        }
        // Every button cycles through the same count, which is taken only from the first button's
        // children.
        MAXImage = item_btn[0].childCount;
        init();
        isInit = true;
    }

    void OnEnable()
    {
        base.OnEnable();
        if (isInit)
        {
            for (int i = 0; i < start.Length; i++)
            {
                lockList[i] = start[i];
            }
            init();
        }
        showPassBtn();
    }


    void init()
    {
        for (int i = 0; i < item_btn.Length; i++)
        {
            NewEventInterface.AddOnEvent(item_btn[i], Click1);
            changePassWord(item_btn[i].gameObject, lockList[i],true);
        }
    }

    public void Click1(Transform tr)
    {
        GameObject _go = tr.gameObject;
        for (int i = 0; i < item_btn.Length; i++)
        {
            if (tr == item_btn[i])
            {
                lockList[i]++;
                // Values run from 1 to MAXImage. For example, with 4 children a value of 4 becomes
                // 5, which equals MAXImage+1, so it wraps back to 1.
                if (lockList[i] == MAXImage+1)
                {
                    lockList[i] = 1;
                }
                changePassWord(_go, lockList[i], false);
            }
        }
    }

    void changePassWord(GameObject go, int numb , bool init = false)
    {

        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }
        // On the init path the Find is guarded, so a value with no matching child name leaves
        // every child hidden. It returns before the sound and the answer check.
        if (init)
        {
            if (go.transform.Find("" + numb))
            {
                go.transform.Find("" + numb).gameObject.SetActive(true);
            }
            return;
        }
        // This path has no guard, so lockList values must match child names "1" to MAXImage here.
        go.transform.Find("" + numb).gameObject.SetActive(true);
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // lockList and ans are compared by index. The first mismatch records the 0 result and
        // stops, so success runs only when all values match.
        for (int i = 0; i < lockList.Length; i++)
        {
            if (lockList[i] != ans[i])
            {
                SQLManager.GetInstance().SaveOverGuiZi(LevelInGame, sceneInGame, int.Parse(CallOverMethodString), 0);
                return;
            }
        }
        success();
    }



    void success()
    {
        if (GetCanOp())
        {
            onOpen();
        }
    }
}
