/*
 * Runs a 3x3 sliding-tile puzzle. list holds the tile number in each cell, indexed by row and
 * column, and btnList holds the solved order 1 to 9. The tile numbered noneNumb is the gap. The
 * posRoot children named 1 to 9 mark cell positions, and the marker named noneNumb follows the
 * gap. init shuffles the tiles with RandomSort, which keeps only arrangements that pass canPass.
 * Click1 slides a clicked tile into an adjacent gap through move1, and check calls onOpen once
 * list matches btnList.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class move_fk_g1 : baseGuizi {
    private int[,] btnList;
    private int[,] list;
    private Transform btnRoot;
    private Transform PosRoot;
    private bool isOver;
    private bool isInit;
    public int noneNumb;
    private Vector3 oldPos = new Vector3();
	void Start () {
        if (noneNumb == 0)
        {
            // Zero from the Inspector makes tile 9 the gap.
            noneNumb = 9;
        }
        btnList = new int[3, 3] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } };
        list = new int[3, 3] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } };
        btnRoot = transform.Find("btnRoot");
        PosRoot = transform.Find("posRoot");
        // Remember where the gap marker starts, because init moves it and must put it back before
        // each reshuffle.
        oldPos = PosRoot.Find(noneNumb+"").localPosition;
        init();
	}
    void OnEnable()
    {
        // The first enable comes before Start, while isInit is still false, so only later
        // re-enables reshuffle the board.
        base.OnEnable();
        if (isInit)
        {
            init();
        }
    }
    void init()
    {
        // Restore the gap marker first, because the layout loop below reads every marker,
        // including this one, as a cell position.
        PosRoot.Find(noneNumb + "").localPosition = oldPos;
        ArrayList arr1 = new ArrayList();
        for (int i = 0; i < 9; i++)
        {
            arr1.Add(i + 1);
        }
        arr1 = RandomSort(arr1);
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                list[i, j] = (int)arr1[i * 3 + j];
            }
        }
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // Tile list[i,j] goes to the marker of cell i*3+j+1, so cell (1,2) uses marker 6.
                btnRoot.Find(list[i, j] + "").localPosition = PosRoot.Find((i*3+j+1)+"").localPosition;
            }
        }
        isInit = true;
        int numb = getINdexNumb(noneNumb);
        if (numb == -1)
        {
            return;
        }
        // numb is the 0-based cell index where the gap tile landed, hence the +1 to get that
        // cell's marker name.
        PosRoot.Find(noneNumb + "").localPosition = PosRoot.Find((numb+1) + "").localPosition;
        
    }
    int getINdexNumb(int numb)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (list[i, j] == numb)
                {
                    return i * 3 + j;
                }
            }
        }
        return -1;
    }
    bool isInList(int numb)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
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
    /// Returns {row, column} for tile numb, or null when it is not on the board.
    /// </summary>
    int[] GetIndex(int numb)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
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
	public void Click1 (GameObject go) {
        if (isOver)
        {
            return;
        }
        // The clicked object's name must be its tile number, or int.Parse throws.
        int numb = int.Parse(go.name);
        int[] index = GetIndex(numb);
        if (index == null)
        {
            return;
        }
        // The neighbours are tried left, right, up and down in that order. The first one holding
        // the gap is used. A tile with no adjacent gap does nothing.
        if (index[1] - 1 >= 0 && list[index[0], index[1] - 1] == noneNumb)
        {
            move1(go.transform, index, new int[2] { index[0], index[1] - 1 });
        }
        else if (index[1] + 1 < 3 && list[index[0], index[1] + 1] == noneNumb)
        {
            move1(go.transform, index, new int[2] { index[0], index[1] + 1 });
        }
        else if (index[0] - 1 >= 0 && list[index[0] - 1, index[1]] == noneNumb)
        {
            move1(go.transform, index, new int[2] { index[0] - 1, index[1] });
        }
        else if (index[0] + 1 < 3 && list[index[0] + 1, index[1]] == noneNumb)
        {
            move1(go.transform, index, new int[2] { index[0] + 1, index[1] });
        }
    }
    void move1(Transform tr, int[] star, int[] target)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // The tile tweens over 0.3 s to the gap marker while the marker jumps straight to the
        // tile's old spot, so the marker keeps showing where the gap is.
        Vector3 pos = tr.localPosition;
        tr.DOLocalMove(PosRoot.Find(list[target[0], target[1]] + "").localPosition, 0.3f);
        PosRoot.Find(list[target[0], target[1]] + "").localPosition = pos;
        // Swap the two cells in list: the start cell becomes the gap and the target cell gets the
        // tile.
        list[star[0], star[1]] = noneNumb;
        list[target[0], target[1]] = int.Parse(tr.name);
        check();
    }
    void check()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (list[i, j] != btnList[i, j])
                {
                    return;
                }
            }
        }
        onOpen();
    }
    int GetIndex(int key, ArrayList ar)
    {
        for (int i = 0; i < ar.Count; i++)
        {
            if (key == (int)ar[i])
            {
                return i;
            }
        }
        return -1;
    }
    public ArrayList RandomSort(ArrayList array)
    {
        int count = array.Count;
        List<int> list = new List<int>();
        ArrayList newlist = new ArrayList();
        System.Random rd = new System.Random();
        int clx = 0;
        // Draws indices from 0 to count-1 at random and skips repeats until each has been taken
        // once, so newlist is a permutation of array.
        while (list.Count < count)
        {
            int n = rd.Next(0, count);
            if (!list.Contains(n))
            {
                list.Add(n);
                newlist.Add(array[n]);
                clx++;
            }
        }
        if (canPass(newlist))
        {
            return newlist;
        }
        // An arrangement that fails canPass is shuffled again, recursing until one passes.
        return RandomSort(newlist);
    }
    private int GetLessSelfCount(int index, ArrayList newlist)
    {
        int selfnumb = (int)newlist[index];
        // The gap scores 0, and it is also skipped when counting smaller earlier entries, so only
        // the other tiles are compared.
        if (selfnumb == noneNumb)
        {
            return 0;
        }
        int clx = 0;
        // Counts earlier entries that are smaller than this one. Example: for 3,1,2 the entry 2
        // counts 1.
        for (int i = 0; i <index; i++)
        {
            if ((int)newlist[i] < selfnumb && noneNumb!=(int)newlist[i])
            {
                clx++;
            }
        }
        print("count====" + clx);
        return clx;
    }
    bool canPass(ArrayList newlist)
    {
        int all = 0;
        for (int i = 0; i < newlist.Count; i++)
        {
            all += GetLessSelfCount(i, newlist);
        }
        print("all====" + all);
        // Only an even total is accepted. With noneNumb among 1 to 9 there are eight other tiles,
        // giving 28 pairs, so this count has the same parity as the number of out-of-order pairs.
        // Even parity is the standard condition for a 3-wide sliding puzzle to be solvable.
        if (all % 2 == 0)
        {
            return true;
        }
        return false;
    }
}
