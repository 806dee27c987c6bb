/*
 * Runs a sliding-tile puzzle on an xCount by yCount grid. list records the tile number in each
 * cell, and btnList holds the solved row-major order 1..n. The tile numbered noneNumb is the
 * blank. Tiles are children of btnRoot and cell positions are children of posRoot, all named by
 * number; posRoot's child named after the blank is moved to track the blank. init shuffles the
 * tiles to an accepted order and lays them out. Click1 slides a tile next to the blank through
 * move1, and check calls onOpen once list equals btnList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class move_fk_g2 : baseGuizi
{
    /// <summary>
    /// Number of the blank tile; a value of 0 in the inspector becomes 9, the last cell of the
    /// default 3x3 grid.
    /// </summary>
    public int noneNumb = 0;
    [Header("xCount --多少行  yCount---每行多少个")]
    public int xCount;
    [Header("xCount --多少行  yCount---每行多少个")]
    public int yCount;

    /// <summary>
    /// Solved layout: cell (i, j) should hold i * yCount + j + 1, so (1, 2) in a 3x3 grid holds 6.
    /// </summary>
    private int[,] btnList;
    /// <summary>
    /// Current layout; it is filled here with the solved order and then overwritten by the shuffle
    /// in init.
    /// </summary>
    private int[,] list;
    private Transform btnRoot;
    private Transform PosRoot;
    private bool isOver = false;
    private bool isInit = false;
    /// <summary>
    /// Start-time position of the blank's posRoot marker, restored at the start of each init
    /// because init and move1 both move that marker.
    /// </summary>
    private Vector3 oldPos = new Vector3();
    /// <summary>
    /// False while a tile tween is running, so clicks are ignored until the tween is killed.
    /// </summary>
    private bool canOP = true;

    void Start()
    {
        if (noneNumb == 0){
            noneNumb = 9;
        }

        if (xCount == 0){
            xCount = 3;
        }

        if (yCount == 0){
            yCount = 3;
        }

        btnList = new int[xCount, yCount];

        int tileNumber = 0;

        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                tileNumber++;

                btnList[i, j] = tileNumber;
            }
        }

        list = new int[xCount, yCount];

        tileNumber = 0;

        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                tileNumber++;

                list[i, j] = tileNumber;

            }
        }

        btnRoot = transform.Find("btnRoot");
        PosRoot = transform.Find("posRoot");
        // Must be read before init runs, because init moves this marker.
        oldPos = PosRoot.Find("" + noneNumb).localPosition;
        init();

    }

    void OnEnable()
    {
        base.OnEnable();
    }

    void init()
    {
        // Restoring the marker first lets the layout loop use it as the original position of cell
        // noneNumb.
        PosRoot.Find("" + noneNumb).localPosition = oldPos;

        ArrayList newarrayList = new ArrayList();

        for (int i = 0; i < xCount * yCount; i++)
        {
            newarrayList.Add(i + 1);
        }

        newarrayList = RandomSort(newarrayList);

        int count = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                list[i, j] = (int)newarrayList[count];
                count++;
            }
        }

        count = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                count++;
                // The tile numbered list[i, j] goes to the position of cell count, the row-major
                // cell number counted from 1.
                btnRoot.Find(list[i, j] + "").localPosition = PosRoot.Find("" + count).localPosition;
            }
        }
        isInit = true;

        int blankIndex = getINdexNumb(noneNumb);

        if (blankIndex == -1)
        {
            return;
        }

        // The blank has no tile to move, so its marker takes the position of the cell it landed
        // in; a blank at index 4 uses cell "5".
        PosRoot.Find("" + noneNumb).localPosition = PosRoot.Find("" + (blankIndex + 1)).localPosition;
    }

    /// <summary>
    /// Returns the zero-based row-major index of numb in list, or -1 when numb is absent.
    /// </summary>
    private int getINdexNumb(int numb)
    {
        int index = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] == numb)
                {
                    print(index);
                    return index;
                }
                else
                {
                    index++;
                }
            }
        }
        return -1;
    }

    private bool isInList(int numb)
    {
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] == numb)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns {row, column} of numb in list, or null when numb is not on the board.
    /// </summary>
    int[] GetIndex(int numb)
    {
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] == numb)
                {
                    return new int[2] { i, j };
                }
            }
        }
      
        print(123123123);
        return null;
    }


    /// <summary>
    /// The GameObject's name must be a tile number. Neighbours are checked left, right, up and then
    /// down, and with a single blank at most one of them can match.
    /// </summary>
    public void Click1(GameObject go)
    {
        if (isOver || !canOP)
        {
            return;
        }

        int numb = int.Parse(go.name);
        int[] indexInt = GetIndex(numb);

        if (indexInt == null) {
            return;
        }

        if (indexInt[1] - 1 >= 0 && list[indexInt[0], indexInt[1] - 1] == noneNumb)
        {
            move1(go.transform, indexInt, new int[2] { indexInt[0], indexInt[1] - 1 });
        }
        else if (indexInt[1] + 1 < yCount && list[indexInt[0], indexInt[1] + 1] == noneNumb)
        {
            move1(go.transform, indexInt, new int[2] { indexInt[0], indexInt[1] + 1 });
        }
        else if (indexInt[0] - 1 >= 0 && list[indexInt[0] - 1, indexInt[1]] == noneNumb)
        {
            move1(go.transform, indexInt, new int[2] { indexInt[0] - 1, indexInt[1] });
        }
        else if (indexInt[0] + 1 < xCount && list[indexInt[0] + 1, indexInt[1]] == noneNumb)
        {
            move1(go.transform, indexInt, new int[2] { indexInt[0] + 1, indexInt[1] });
        }
    }

    void move1(Transform tr, int[] star, int[] target)
    {
        // Clicks stay blocked until the tween is killed; DOTween kills a finished tween by
        // default, so OnKill also runs on normal completion.
        canOP = false;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Vector3 v = tr.localPosition;
        // The target cell holds noneNumb, so this reads the blank marker's position before the
        // marker is moved.
        tr.DOLocalMove(PosRoot.Find("" + list[target[0], target[1]]).localPosition, 0.3f).OnKill(() =>
        {
            canOP = true;
        });
        // The blank marker takes the tile's old spot so the next click finds the blank there.
        PosRoot.Find("" + list[target[0], target[1]]).localPosition = v;

        list[star[0], star[1]] = noneNumb;
        list[target[0], target[1]] = int.Parse(tr.name);
        // Runs at once on the updated list, not after the tween ends.
        check();
    }

    /// <summary>
    /// The board counts as solved only when every cell, the blank's included, matches btnList, so
    /// the blank must end in cell noneNumb.
    /// </summary>
    void check()
    {
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] != btnList[i, j])
                {
                    return;
                }
            }
        }
        onOpen();
    }


    /// <summary>
    /// Linear search of an ArrayList for key, returning -1 when the key is missing.
    /// </summary>
    int GetIndex(int key, ArrayList ar)
    {
        for (int i = 0; i < ar.Count; i++)
        {
            if (key == (int)ar[i])
            {
                return i;
            }
        }
        return -1;  //没找到就返回-1；
    }

    /// <summary>
    /// Draws random indices and keeps only unused ones until each element has been taken once. It
    /// then repeats the shuffle until canPass accepts the result.
    /// </summary>
    public ArrayList RandomSort(ArrayList array)
    {
     

        int Len = array.Count;
        List<int> usedIndices = new List<int>();

        ArrayList shuffled = new ArrayList();

        System.Random ran = new System.Random();

        int count = 0;
        while (usedIndices.Count < Len)
        {
            int n = ran.Next(0, Len);
            if (!usedIndices.Contains(n))
            {
                usedIndices.Add(n);
                shuffled.Add(array[n]);
                count++;
            }
        }

        // Each recursive round is a fresh shuffle, and about half of all orders pass, so the
        // recursion usually stops after a few rounds.
        if (canPass(shuffled)) {
            return shuffled;
        }else {
            return RandomSort(shuffled);
        }

    }

    /// <summary>
    /// Counts the earlier entries that are smaller than the entry at index, skipping the blank; the
    /// blank itself contributes 0.
    /// </summary>
    int GetLessSelfCount(int index, ArrayList newlist) {
        int numb =  (int)newlist[index];

        if (numb == noneNumb) {
            return 0;
        }

        int count = 0;
        for (int i = 0; i < index; i++)
        {
            if ((int)newlist[i] < numb && noneNumb != (int)newlist[i]) {
                count++;
            }
        }

        print("count====" + count);

        return count;
    }


    /// <summary>
    /// Sums, over all pairs of non-blank numbers, the pairs where the earlier number is smaller.
    /// With the default 8 tiles there are 28 pairs, so the parity matches the inversion count. For
    /// example, 2,1,3,4,5,6,7,8 gives 27, which is odd and rejected.
    /// </summary>
    bool canPass(ArrayList newlist)
    {
        int count = 0;
        for (int i = 0; i < newlist.Count; i++)
        {
            count += GetLessSelfCount(i, newlist);
        }

        

        print("all====" + count);

        if (count % 2 == 0)
        {
            return true;
        }

        return false;
    }
}
