/*
 * Runs a rotation puzzle in which each button turns the image on its first child by a fixed angle
 * step, and the puzzle opens once the step counts match the answers. Start registers the clicks
 * and collects the images, and init applies the stored step counts. Each click then rotates one
 * image and rechecks every index.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class pic_ro_g7_s3_4 : baseGuizi
{
    public int btnCount;//星球按钮的数量

    public List<Transform> btn;
    public List<Transform> items;//贴在按钮上的图片，为了能单独的设置四元数

    public List<int> star;
    public List<int> ans;

    private bool isOver;
    public float 每次旋转的角度;
    void Start()
    {
        items = new List<Transform>();
        for (int i = 0; i < btn.Count; i++)
        {
            NewEventInterface.AddOnEvent(btn[i], Click);
            items.Add(btn[i].GetChild(0));
        }
        init();
    }

    private void init()
    {
        for (int i = 0; i < items.Count; i++)
        {
            // The rotation is the step count times the angle, so star needs at least as many
            // entries as there are buttons.
            items[i].localRotation = Quaternion.Euler(0, 0, star[i] * 每次旋转的角度);
        }
    }

    public void Click(Transform tr)
    {
        if (isOver)
            return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for (int i = 0; i < btn.Count; i++)
        {
            if (tr == btn[i])
            {
                rota(i);
                break;
            }
        }
        check();
    }

    private void rota(int i)
    {
        star[i]++;
        // Wraps at a full turn. With a 90 degree step, count 3 becomes 4, and 4 × 90 = 360, so the
        // count resets to 0 and the image tweens to 0 degrees over 0.2 s.
        if (star[i] * 每次旋转的角度 >= 360 || star[i] * 每次旋转的角度 <= -360)
            star[i] = 0;
        items[i].DOLocalRotate(new Vector3(0, 0, star[i] * 每次旋转的角度), 0.2f);
    }

    private void check()
    {
        // Index 3 is never compared, and index 9 also passes when its count is 2. Any other
        // mismatch with ans stops the check.
        for (int i = 0; i < star.Count; i++)
        {
            if (i == 3)
            {
                continue;
            }

            if (i == 9 && star[i] == 2)
            {
                print(1231231);
                continue;
            }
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
            // isOver makes Click ignore every later click once the puzzle has opened.
            isOver = true;
        }
    }

    private void Update()
    {
        
    }
}
