/*
 * Tap-pattern puzzle. Each button in btns can be clicked once to light shows[i], and allClick
 * records the cells in click order. restartBtn hides every second recorded cell, waits 0.5
 * seconds, then compares which shows are active with ans, where 1 means active. On a match it
 * opens if GetCanOp allows. Otherwise Reset hides all cells and clears the record. isClickReSet
 * blocks cell clicks and repeat presses during the wait.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class g6_s1_按格子小游戏 : baseGuizi
{
    public Transform restartBtn;
    public Transform[] btns;
    public Transform[] shows;
    bool[] isClick;

    bool isClickReSet;

    public int[] ans;

    List<Transform> allClick = new List<Transform>();
    void Start()
    {

        NewEventInterface.AddOnEvent(restartBtn, restartBtnclick);
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], click, i);
        }
        isClick = new bool[btns.Length];
    }

    void Reset()
    {
        isClick = new bool[btns.Length];
        foreach (Transform item in allClick)
        {
            item.gameObject.SetActive(false);
        }
        allClick.Clear();
        isClickReSet = false;
    }

    bool check()
    {
        int[] values = new int[btns.Length];
        for (int i = 0; i < values.Length; i++)
        {
            // values is sized by btns but read from shows and ans, so both need at least as many
            // entries.
            values[i] = shows[i].gameObject.activeSelf == true ? 1 : 0;
        }

        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] != ans[i])
                return false;
        }
        return true;
    }

    void restartBtnclick(Transform go)
    {
        if (isClickReSet) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        isClickReSet = true;
        // For example, clicking cells A, B, C, D, E hides B and D and leaves A, C and E lit.
        for (int i = 1; i < allClick.Count; i += 2)
        {
            print(i);
            allClick[i].gameObject.SetActive(false);
        }
        timerManager.GetInstance().addTimer(0.5f, (timerId, obj) =>
        {
            if (check() && GetCanOp())
            {
                onOpen();
            }
            else
            {
                Reset();
            }

        });
    }

    void click(Transform tr, object[] obj)
    {
        if (isClickReSet) return;
        int _index = (int)obj[0];
        if (isClick[_index]) return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        isClick[_index] = true;
        shows[_index].gameObject.SetActive(true);
        allClick.Add(shows[_index]);
    }

    void OnEnable()
    {
        base.OnEnable();
    }

    void Awake()
    {
        base.Awake();
    }
}
