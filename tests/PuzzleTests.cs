using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Every puzzle scene of the host, solved (or used) from typed commands alone. The
/// scripts are in solutions/*.txt: "## CLASS", then host commands, "restart" (a new run on the
/// same save) and checks: "expect solved", "expect active PATH", "expect inactive PATH",
/// "expect text PATH TEXT" (\n a line break), "expect said TEXT" (printed by the command
/// before), "expect order PATH A,B,..." (its children's names in order).</summary>
public class PuzzleTests : GameTest
{
    static Dictionary<string, string[]> Scripts()
    {
        Dictionary<string, string[]> scripts = new Dictionary<string, string[]>();
        foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "solutions"), "*.txt"))
        {
            string[] blocks = File.ReadAllText(file).Split("## ", System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string block in blocks)
            {
                string[] lines = block.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
                scripts[lines[0]] = lines.Skip(1).ToArray();
            }
        }
        return scripts;
    }

    public static IEnumerable<object[]> Names() { return Scripts().Keys.Select(k => new object[] { k }); }

    [Theory]
    [MemberData(nameof(Names))]
    public void Solves(string puzzle)
    {
        Boot(puzzle);
        string said = "";
        foreach (string line in Scripts()[puzzle])
        {
            string[] words = line.Split(' ', 3);
            if (line == "restart")
            {
                Engine.Reset();
                PayManager.productPrice.Clear();
                PayManager.productBoby.Clear();
                PayManager.GoldS.Clear();
                Boot(puzzle);
            }
            else if (line == "expect solved")
            {
                baseGuizi p = Find("Canvas_scene/PanelRoot/" + puzzle).GetComponent<baseGuizi>();
                Assert.All(p.完成后要打开的物体列表, o => Assert.True(o.activeInHierarchy, o.name + " is not shown"));
                Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(p.LevelInGame, p.sceneInGame, int.Parse(p.CallOverMethodString)));
            }
            else if (line.StartsWith("expect said ")) Assert.Contains(words[2], said);
            else if (line.StartsWith("expect order "))
                Assert.Equal(words[2].Split(' ')[1], string.Join(",", Find(words[2].Split(' ')[0]).transform.Cast<Transform>().Select(t => t.name)));
            else if (words[0] == "expect")
            {
                GameObject go = Find(words[2].Split(' ')[0]);
                if (words[1] == "active") Assert.True(go.activeInHierarchy, line);
                else if (words[1] == "inactive") Assert.False(go.activeInHierarchy, line);
                else Assert.Equal(words[2].Substring(words[2].IndexOf(' ') + 1).Replace("\\n", "\n"), go.GetComponent<Text>().text);
            }
            else said = Said(line);
        }
    }
}
