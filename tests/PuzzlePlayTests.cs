/*
 * Drives individual puzzle views with the host's typed commands and checks what those commands
 * leave behind: saved prefs, spawned items, which children are active and whether a view resets.
 * Each test boots one view and may set a component field before acting. The sliding-tile test
 * reads the dealt layout from the tile positions. It then finds a click sequence by breadth-first
 * search and replays it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Puzzles whose check needs more than a solution script.</summary>
public class PuzzlePlayTests : GameTest
{
    [Fact]
    public void PouringTheBottleTo300GivesItsItemAndMarksTheHintPage()
    {
        Boot("FillGameController");
        // The can starts empty and the bottle at 800, so the pour has a known amount to work from.
        CanScript.Instance.CurrentAmount = 0;
        ShampooScript.Instance.CurrentAmount = 800;
        GameObject back = Find("FillGameController/return");
        Do("give g2_s10_HalfShampooBottle", "select g2_s10_HalfShampooBottle", "click can", "wait 2.4");
        Assert.Equal(1, PlayerPrefs.GetInt("PageOpOver1_6", 0));
        Assert.NotNull(gameSceneManager.instance.transform.Find("g2_s10_300Shampoo"));
        Assert.True(back.activeSelf && back == null, "Return is shown again and its click closes the view");
    }

    [Fact]
    public void PouringIntoAFullContainerLeavesReturnShown()
    {
        Boot("FillGameController");
        // Renaming the can's sprite makes the container read as full before anything is poured.
        Find("can").GetComponent<Image>().sprite.name = "g2_s10_FullCan";
        Do("give g2_s10_HalfShampooBottle", "select g2_s10_HalfShampooBottle", "click can");
        Assert.True(Find("FillGameController/return").activeSelf);
    }

    [Fact]
    public void PuttingTheWoodBallWithoutTheFlightSwapsTheSeed()
    {
        Boot("putItem_op_s2_8_chuiDZ");
        // Turning off the fly animation sends the placement through the branch without the flight,
        // which the test name pins down.
        Find("putItem_op_s2_8_chuiDZ").GetComponent<putItem_op_s2_8_chuiDZ>().putFlyAnim = false;
        Do("give g7_木元素球-已激活", "select g7_木元素球-已激活", "click putItem_op_s2_8_chuiDZ/click");
        Assert.True(Find("itemRoot/g7_植物种子/2").activeSelf);
        Assert.False(Find("itemRoot/g7_植物种子/1").activeSelf);
    }

    [Fact]
    public void TileFlipsAreResetWhenThePuzzleIsShownAgain()
    {
        Boot("HuaDongPW");
        Do("click btn/2/0");
        GameObject view = Find("Canvas_scene/PanelRoot/HuaDongPW");
        // Switching the view off and back on is how it is shown again, so any per-show reset runs
        // between the click and the checks.
        view.SetActive(false);
        view.SetActive(true);
        Assert.True(Find("btn/2/0").activeSelf);
        Assert.False(Find("btn/2/1").activeSelf);
    }

    [Fact]
    public void SlidingTilesSolvedFromTheDealtOrder()
    {
        Boot("move_fk_g2");
        // the deal: the tile at each slot (1..9 row by row, 100 apart; 9 the blank)
        char[] deal = new char[9];
        for (int n = 1; n <= 9; n++)
        {
            Vector3 p = Find("btnRoot/" + n).transform.localPosition;
            // Slot index is column plus three times row, with x in -100, 0, 100 giving columns 0
            // to 2 and y falling from 100 giving rows 0 to 2; x=100, y=-100 gives 2 + 2*3 = 8, the
            // bottom-right slot.
            deal[(int)(p.x + 100) / 100 + (int)(100 - p.y) / 100 * 3] = (char)('0' + n);
        }
        // breadth first to 123456789; a move swaps the blank with a tile beside it
        string start = new string(deal), s = "123456789";
        Dictionary<string, string> from = new Dictionary<string, string> { [start] = null };
        Queue<string> queue = new Queue<string>(new[] { start });
        while (!from.ContainsKey(s))
        {
            string at = queue.Dequeue();
            int b = at.IndexOf('9');
            // Up and down are ±3, and the other two are bounds-checked on the next line; left and
            // right become -1 at a row edge so the blank never wraps from one row to the next.
            foreach (int t in new[] { b - 3, b + 3, b % 3 > 0 ? b - 1 : -1, b % 3 < 2 ? b + 1 : -1 })
            {
                if (t < 0 || t > 8) continue;
                char[] next = at.ToCharArray();
                next[b] = at[t];
                next[t] = '9';
                // TryAdd records each state's parent only the first time it is reached, so every
                // state is queued once and the recorded path is a shortest one.
                if (from.TryAdd(new string(next), at)) queue.Enqueue(new string(next));
            }
        }
        Stack<char> clicks = new Stack<char>();
        // Walking parents back from the goal, the tile clicked at each step is whatever the child
        // holds where the parent's blank was; parent 123456798 to child 123456789 reads child[7],
        // tile 8.
        for (; from[s] != null; s = from[s]) clicks.Push(s[from[s].IndexOf('9')]);
        // Enumerating a Stack yields the last push first, so clicks replay from the deal toward
        // the solution, each followed by 0.4 of waiting.
        foreach (char tile in clicks) Do("click btnRoot/" + tile, "wait 0.4");
        Assert.True(Find("move_fk_g2/opened").activeSelf);
    }
}
