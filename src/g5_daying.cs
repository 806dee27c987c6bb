/*
 * Runs a 4-by-4 flip puzzle: a button press toggles its own cell and its up, down, left and right
 * neighbours, and check calls OtherCheck once every grid cell is 0. Button and show children are
 * named by two digits, tens giving the row and ones the column, each from 1 to 4. change keeps
 * each show child's active state and grid in step, and OnEnable resets both together.
 */
using System.Collections;using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g5_daying : baseGuizi {
	//初始化16格格子，1是白，0是蓝
	private static int x = 4, y = 4;
	/// <summary>
	/// Indexed [row - 1, column - 1] from a child name; an active show child stands for 0.
	/// </summary>
	int[,] grid = new int[x, y];
    public Transform btn;//按钮
    public Transform show;//显示效果

	void Start () {
        //获取按钮
        for (int i = 0; i < btn.childCount; i++)
        {
            NewEventInterface.AddOnEvent(btn.GetChild(i), click);
        }

		//默认都是1
		for(int i = 0; i < x; i++){
			for(int j = 0; j < y; j++){
				grid[i, j] = 1;
			}
		}
	}

    void OnEnable()
    {
        base.OnEnable();
        //默认都是1
        for (int i = 0; i < x; i++)
        {
            for (int j = 0; j < y; j++)
            {
                grid[i, j] = 1;
            }
        }

        for (int i = 0; i < show.childCount; i++)
        {
            show.GetChild(i).gameObject.SetActive(false);
        }
    } 
	
	void click(Transform go){
		int cell = int.Parse(go.name);
		// For "23" the checks below flip 13, 33, 22, 24 and then 23 itself; edge checks skip
		// neighbours off the board, so "11" flips only 21, 12 and 11.
		if(cell / 10 != 1)
		{
			GameObject go1 = show.Find((cell - 10).ToString()).gameObject;
			change(go1);
		}

		if(cell / 10 != 4)
		{
			GameObject go1 = show.Find((cell + 10).ToString()).gameObject;
			change(go1);
		}

		if(cell % 10 != 1)
		{
			GameObject go1 = show.Find((cell - 1).ToString()).gameObject;
			change(go1);
		}

		if(cell % 10 != 4)
		{
			GameObject go1 = show.Find((cell + 1).ToString()).gameObject;
			change(go1);
		}

		GameObject go2 = show.Find(cell.ToString()).gameObject;
		change(go2);	

		check();
	}

	void change(GameObject obj){
		if(obj.activeSelf){
			obj.SetActive(false);
			int x1 = int.Parse(obj.name) / 10 - 1;
			int y1 = int.Parse(obj.name) % 10 - 1;
			grid[x1, y1] = 1;
		}else{
			obj.SetActive(true);

			int x2 = int.Parse(obj.name) / 10 - 1;
			int y2 = int.Parse(obj.name) % 10 - 1;
			grid[x2, y2] = 0;
		}
	}

	void check(){
		for(int i = 0; i < x; i++){
			for(int j = 0; j < y; j++){
				if(grid[i, j] != 0){
					return;
				}
			}
		}
		OtherCheck();
	}
}
