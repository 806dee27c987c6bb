/*
 * Rotation puzzle. Clicking btn[i] turns items[i] and the next item by 每次旋转的角度, wrapping from the
 * last item to item 0. star holds each item's step count, and each item's first child is visible
 * only at step 2. When star equals ans, success opens and locks the puzzle if GetCanOp allows.
 * init applies the starting rotations from star.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class pic_ro_g7_s3_3 : baseGuizi
{
    public int btnCount;
    public List<Transform> btn;
    public List<Transform> items;
    public List<int> star;
    public List<int> ans;
    public float 每次旋转的角度;

    bool isOver;

    void Start()
    {
        for (int i = 0; i < btn.Count; i++)
        {
            NewEventInterface.AddOnEvent(btn[i], Click);
        }
        init();
    }

    void init()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].localRotation = Quaternion.Euler(0, 0, star[i] * 每次旋转的角度);
        }
    }

    public void Click(Transform tr)
    {
        if (isOver) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        for (int i = 0; i < btn.Count; i++)
        {
            if (tr == btn[i])
            {
                rota(i);
                rota(i + 1);
                break;
            }
        }
        check();
    }


    void rota(int i)
    {
        // The wrap uses btn.Count. With 4 buttons, clicking button 3 turns items 3 and 0.
        if (i > btn.Count - 1)
        {
            i = 0;
        }
        star[i]++;
        // Wraps to 0 after a full turn of 360 degrees in either direction.
        if (star[i] * 每次旋转的角度 >= 360 || star[i] * 每次旋转的角度 <= -360)
        {
            star[i] = 0;
        }
        items[i].DOLocalRotate(new Vector3(0, 0, star[i] * 每次旋转的角度), 0.2f);
        items[i].GetChild(0).gameObject.SetActive(star[i] == 2);
    }


    void check()
    {
        for (int i = 0; i < star.Count; i++)
        {
            if (star[i] != ans[i])
                return;
        }
        success();
    }

    void success()
    {
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }
    }
    void Update()
    {

    }
}
