/*
 * Runs a four-light puzzle in which each button flips a fixed set of lights between red and green.
 * Solving it saves "true" under "g3_light" and calls OtherCheck. When Start finds that flag
 * already saved, it turns every light green and calls OtherCheck again without registering the
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g3_light : baseGuizi
{

    public Transform[] shows;
    public Transform[] btns;

    // Use this for initialization
    void Start()
    {
        string s = GetOtherInfo("g3_light", "false",-1,-1);
        if (s == "false")
        {
            for (int i = 0; i < btns.Length; i++)
            {
                NewEventInterface.AddOnEvent(btns[i], click, i);
            }
        }
        else
        {
            for (int i = 0; i < shows.Length; i++)
            {
                shows[i].Find("green").gameObject.SetActive(true);
            }
            OtherCheck();
        }
    }

    void click(Transform go, object[] obj)
    {
        int i = (int)obj[0];
        // Button 0 flips lights 1 to 3, button 1 flips lights 2 and 3, button 2 flips lights 0 and
        // 3, and button 3 flips lights 0, 2 and 3. Pressing a button twice cancels out; starting
        // from all red, pressing 0, 1 and 3 once each turns every light green.
        switch (i)
        {
            case 0:
                change(1);
                change(2);
                change(3);
                break;
            case 1:
                change(2);
                change(3);
                break;
            case 2:
                change(0);
                change(3);
                break;
            case 3:
                change(0);
                change(2);
                change(3);
                break;
        }
        check();
    }

    void change(int i)
    {
        //红色
        if (shows[i].Find("red").gameObject.activeSelf)
        {
            shows[i].Find("red").gameObject.SetActive(false);
            shows[i].Find("green").gameObject.SetActive(true);
        }
        else
        {
            shows[i].Find("red").gameObject.SetActive(true);
            shows[i].Find("green").gameObject.SetActive(false);
        }
    }

    void check()
    {
        for (int i = 0; i < shows.Length; i++)
        {
            // Only the red child is tested, so a light counts as solved whenever its red child is
            // inactive.
            if (shows[i].Find("red").gameObject.activeSelf)
                return;
        }
        SetOtherInfo("g3_light", "true", -1, -1);
        OtherCheck();
    }
}
