/*
 * Slides a ball across an 11-column by 10-row board: each arrow press moves it cell by cell until
 * a wall (1) stops it short, an obstacle (2) is entered and holds it, or it leaves the board,
 * which plays a fall-and-fade before reset returns it to the start. Arrows stay hidden during a
 * move; check shows them again unless the ball rests on column 9, row 2 and GetCanOp allows
 * OtherCheck.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class g7_youxipan : baseGuizi {
	public Transform ball;
	public Transform left, up, right, down;

	/// <summary>
	/// w and h are static, so they are set before this instance initializer runs and the array is
	/// 11 by 10.
	/// </summary>
	int[,] grid = new int[w, h];
	/// <summary>
	/// Only y gets the initializer; x starts at 0, so the ball begins at column 0, row 9, the cell
	/// reset restores. Rows count upward: up raises both y and bally.
	/// </summary>
	int x, y = 9;

	float startx = -143, starty = 172.8f;
	float ballx = -143, bally = 172.8f;
	public float movex = 29;
	public float movey = 29;

	public float time = 0.2f;

	Sequence s;

	static int w = 11, h = 10;
	void Start () {
		s = DOTween.Sequence();
		NewEventInterface.AddOnEvent(left, leftClick);
		NewEventInterface.AddOnEvent(up, upClick);
		NewEventInterface.AddOnEvent(right, rightClick);
		NewEventInterface.AddOnEvent(down, downClick);
		//0 空
		//1 墙
		//2 障碍
		for(int i = 0; i < w; i ++){
			for(int j = 0; j < h; j ++){
				grid[i, j] = 0;
			}
		}

		grid[4, 0] = 1;
		grid[1, 1] = 1;
		grid[10, 3] = 1;
		grid[2, 4] = 1;
		grid[7, 5] = 1;
		grid[2, 6] = 1;
		grid[5, 7] = 1;
		grid[3, 8] = 1;
		grid[8, 9] = 1;

		// The ball stops on a type 2 cell, so [9, 2], the target in check, can only be reached by
		// sliding into it.
		grid[9, 2] = 2;
		grid[0, 9] = 2;
	}

	void leftClick(Transform go){
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		up.gameObject.SetActive(false);
		down.gameObject.SetActive(false);
		s = DOTween.Sequence();
		while(moveCheck("left")){ 
			ballx -= movex;
			s.Append(ball.DOLocalMoveX(ballx, time));
			x --;
		}
		// check is appended to whichever sequence s holds after the last moveCheck call, so after
		// a fall it runs after reset.
		s.AppendCallback(check);
	}

	void rightClick(Transform go){
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		up.gameObject.SetActive(false);
		down.gameObject.SetActive(false);
		s = DOTween.Sequence();
		// From the start, a right press slides through columns 1 to 7 and stops at x = 7 because
		// grid[8, 9] is a wall, leaving ballx at -143 + 7 * 29 = 60.
		while(moveCheck("right")){ 
			ballx += movex;
			s.Append(ball.DOLocalMoveX(ballx, time));
			x ++;
		}
		s.AppendCallback(check);
	}

	void upClick(Transform go){
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		up.gameObject.SetActive(false);
		down.gameObject.SetActive(false);
		s = DOTween.Sequence();
		while(moveCheck("up")){ 
			bally += movey;
			s.Append(ball.DOLocalMoveY(bally, time));
			y ++;
		}
		s.AppendCallback(check);
	}

	void downClick(Transform go){
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		up.gameObject.SetActive(false);
		down.gameObject.SetActive(false);
		s = DOTween.Sequence();
		// From the start, column 0 below row 9 is empty, so a down press slides to y = 0 and then
		// falls off the bottom.
		while(moveCheck("down")){ 
			bally -= movey;
			s.Append(ball.DOLocalMoveY(bally, time));
			y --;
		}
		s.AppendCallback(check);
	}

	void reset(){
		ball.GetComponent<RectTransform>().localPosition = new Vector3(startx, starty);
		ball.GetComponent<Image>().color = new Color(1,1,1,1);
		ballx = startx;
		bally = starty;
		x = 0;
		y = 9;
	}

	void check(){
		if (x == 9 && y == 2 && GetCanOp()) {
			OtherCheck();
		} else {
			left.gameObject.SetActive(true);
			right.gameObject.SetActive(true);
			up.gameObject.SetActive(true);
			down.gameObject.SetActive(true);
		}
	}

	bool moveCheck(string direction){
		s = DOTween.Sequence();

		if(direction.Equals("left")){
			// Leaving the board moves the ball two steps out and fades it over twice the step time
			// before reset; returning false ends the caller's loop, so a left press from the start
			// falls off at once.
			if(x - 1 == -1)
			{
				ballx -= movex*2;
				s.Append(ball.DOLocalMoveX(ballx, time));
                s.Append(ball.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), time*2));
				s.AppendCallback(reset);
				return false;
			}
			if(grid[x - 1, y] == 1)
			{
				return false;
			}else if(grid[x - 1, y] == 2){
				ballx -= movex;
				s.Append(ball.DOLocalMoveX(ballx, time));
				x --;
				return false;
			}
			return true;
		}else if(direction.Equals("right")){
			if(x + 1 == w)
			{
				ballx += movex*2;
				s.Append(ball.DOLocalMoveX(ballx, time));
                s.Append(ball.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), time * 2));
                s.AppendCallback(reset);
				return false;
			}
			if(grid[x + 1, y] == 1)
			{
				return false;
			}else if(grid[x + 1, y] == 2){
				ballx += movex;
				s.Append(ball.DOLocalMoveX(ballx, time));
				x ++;
				return false;
			}
			return true;
		}else if(direction.Equals("up")){
			if(y + 1 == h)
			{
				bally += movey*2;
				s.Append(ball.DOLocalMoveY(bally, time));
                s.Append(ball.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), time * 2));
                s.AppendCallback(reset);
				return false;
			}
			if(grid[x, y + 1] == 1)
			{
				return false;
			}else if(grid[x, y + 1] == 2){
				bally += movey;
				s.Append(ball.DOLocalMoveY(bally, time));
				y ++;
				return false;
			}
			return true;
		}else if(direction.Equals("down")){
			if(y - 1 == -1)
			{
				bally -= movey*2;
				s.Append(ball.DOLocalMoveY(bally, time));
                s.Append(ball.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), time * 2));
                s.AppendCallback(reset);
				return false;
			}
			if(grid[x, y - 1] == 1)
			{
				return false;
			}else if(grid[x, y - 1] == 2){
				bally -= movey;
				s.Append(ball.DOLocalMoveY(bally, time));
				y --;
				return false;
			}
			return true;
		}
		return false;
	}
}
