// The puzzle scenes whose scripts sort up to g4 (with g2's FillGameController): each view as Unity's
// inspector would hold it (objects, field values, Button wiring).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static Transform[] Imgs(Transform parent, params string[] paths)
    {
        return Array.ConvertAll(paths, p => Img(parent, p));
    }

    static partial void AddPuzzlesAToG4(Dictionary<string, Action<Transform>> puzzles)
    {
        puzzles["Change_picture_op_g7_s1_2"] = view =>
        {
            var p = Puzzle<Change_picture_op_g7_s1_2>(view, "1");
            // sprite keys: only their collider takes a tap, and btnClick_one hands it to the view
            p.item_btn = Array.ConvertAll(new[] { "b0", "b1", "b2" }, b => Go(view, b, typeof(BoxCollider), typeof(btnClick_one)).transform);
            foreach (Transform b in p.item_btn)
                for (int i = 1; i <= 4; i++) Img(b, i + "", false);
            p.start = new[] { 1, 1, 1 };
            p.ans = new[] { 2, 3, 1 };
        };
        puzzles["HuaDongPW"] = view =>
        {
            var p = Puzzle<HuaDongPW>(view, "2");
            p.btn = Go(view, "btn").transform;
            Transform[] tiles = Imgs(p.btn, "1", "2", "3");
            foreach (Transform t in tiles)
            {
                // Two faces: a tap on the shown one turns the tile over, then the answer is checked.
                Transform face0 = Img(t, "0", false), face1 = Img(t, "1", false);
                OnClick(face0, () => { face0.gameObject.SetActive(false); face1.gameObject.SetActive(true); p.Check(); });
                OnClick(face1, () => { face1.gameObject.SetActive(false); face0.gameObject.SetActive(true); p.Check(); });
            }
            p.black = new[] { tiles[0] };
            p.white = new[] { tiles[1], tiles[2] };
        };
        puzzles["LianLianKan"] = view =>
        {
            var p = Puzzle<LianLianKan>(view, "3");
            p.btns = Imgs(view, "r1/A", "r1/B", "r2/B", "r2/A");
            foreach (Transform b in p.btns)
            {
                Img(b, "face").localScale = Vector3.zero;
                Img(b, "ok", false);
            }
        };
        puzzles["MoveBox"] = view => Puzzle<MoveBox>(view, "4");
        puzzles["click_by_one_by_g7_s2_5"] = view =>
        {
            var p = Puzzle<click_by_one_by_g7_s2_5>(view, "5");
            p.Answerstr = "3,1,2";
            p.item = Img(view, "item");
            foreach (Transform k in Imgs(view, "keys/1", "keys/2", "keys/3")) k.gameObject.AddComponent<btnClick>();
        };
        puzzles["click_by_one_by_g7_s4"] = view =>
        {
            var p = Puzzle<click_by_one_by_g7_s4>(view, "6");
            p.Answerstr = "2,3,1";
            p.btns = Imgs(view, "btns/1", "btns/2", "btns/3");
            foreach (Transform b in p.btns)
            {
                Img(b, "1", false);
                Img(b, "2", false);
            }
        };
        puzzles["daoshui7ml"] = view =>
        {
            var p = Puzzle<daoshui7ml>(view, "7");
            p.ClickBtn = Img(view, "click");
            p.useItems = new[] { "g6_9ml量杯_中", "g6_14ml量杯_中" };
        };
        puzzles["dianXian"] = view =>
        {
            var p = Puzzle<dianXian>(view, "8");
            p.shows = new Transform[3];
            for (int r = 0; r < 3; r++)
            {
                p.shows[r] = Go(view, "lines/" + r).transform;
                for (int c = 0; c < 3; c++) Img(p.shows[r], c + "", false);
            }
            p.select = Imgs(view, "left/0", "left/1", "left/2");
            p.btns = Imgs(view, "right/0", "right/1", "right/2");
            p.answer = new[] { 2, 0, 1 };
        };
        puzzles["exchangePic_rand"] = view =>
        {
            // Two tiles: whichever order is dealt, two swaps pass through the answer.
            var p = Puzzle<exchangePic_rand>(view, "9");
            p.ansStr = "1,2";
            foreach (Transform b in Imgs(view, "btn/1", "btn/2"))
                for (int i = 1; i <= 2; i++) Img(b, i + "", false).gameObject.AddComponent<_2dxFX_Outline>();
        };
        puzzles["g10_zuhezimu"] = view =>
        {
            var p = Puzzle<g10_zuhezimu>(view, "10");
            p.shows = Imgs(view, "slots/0", "slots/1");
            foreach (Transform s in p.shows)
                foreach (string l in new[] { "A", "B", "C" }) Img(s, l, false);
            p.btns = Imgs(view, "letters/A", "letters/B", "letters/C");
            p.answer = new[] { "AB", "C" };
        };
        puzzles["g1_tanZhaoDeng"] = view =>
        {
            var p = Puzzle<g1_tanZhaoDeng>(view, "11");
            p.white = Img(view, "white");
            p.blue = Img(view, "blue");
            p.white.GetComponent<Image>().color = p.blue.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            p.whiteBtn = Img(view, "whiteBtn");
            p.blueBtn = Img(view, "blueBtn");
            p.answer = "0110";
        };
        puzzles["g3_changeColor"] = view =>
        {
            var p = Puzzle<g3_changeColor>(view, "12");
            string[] colors = { "white", "green", "blue", "red", "yellow" };
            p.light = Go(view, "light").transform;
            p.put = Img(view, "put");
            p.get = Img(view, "get");
            p.getShow = Go(view, "getShow").transform;
            foreach (string c in colors)
            {
                Img(p.light, c, c == "white");
                foreach (Transform t in new[] { p.put, p.get, p.getShow }) Img(t, "g3_" + c + "Ball", false);
            }
            p.okBtn = Img(view, "okBtn");
            p.btns = Imgs(view, "d0", "d1", "d2", "d3");
            foreach (Transform d in p.btns) Label(d, "Text", "0");
        };
        puzzles["g3_door"] = view =>
        {
            var p = Puzzle<g3_door>(view, "13");
            p.btns = p.showItems = Imgs(view, "s0", "s1", "s2", "s3");
            foreach (Transform s in p.btns)
                foreach (string c in new[] { "green", "red", "blue", "yellow" }) Img(s, "g3_" + c + "Ball", false);
        };
        puzzles["g3_light"] = view =>
        {
            var p = Puzzle<g3_light>(view, "14");
            p.shows = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                p.shows[i] = Go(view, "lamp" + i).transform;
                Img(p.shows[i], "red", i < 3);
                Img(p.shows[i], "green", i == 3);
            }
            p.btns = Imgs(view, "k0", "k1", "k2", "k3");
        };
        puzzles["g4_s1_8_baoxianxiang"] = view =>
        {
            var p = Puzzle<g4_s1_8_baoxianxiang>(view, "15");
            p.btns = Imgs(view, "slot0", "slot1", "slot2");
            p.seles = Array.ConvertAll(p.btns, b => Img(b, "sele", false));
            p.texts = Array.ConvertAll(p.btns, b => Label(b, "Text", "0"));
            p.anss = new[] { 1, 2, 3 };
            p.item = Img(view, "knob");
        };
        puzzles["g4_s1_guizi4_moveQIU"] = view =>
        {
            var p = Puzzle<g4_s1_guizi4_moveQIU>(view, "16");
            p.items = new[] { Go(view, "rail0").transform, Go(view, "rail1").transform };
            foreach (Transform r in p.items) Img(r, "ball");
            p.starts = new[] { 0, 2 };
            p.cur_values = new[] { 0, 2 };
            p.end_values = new[] { 1, 0 };
            p.pos = new[] { -100f, 0f, 100f };
        };
        puzzles["FillGameController"] = view =>
        {
            // The tap (FillWaterController: Fill and Pour buttons) and the can standing under it
            // (FillGameController: its sprite says which container it is; a tap pours into it).
            GameObject back = Img(view, "return").gameObject;
            view.gameObject.AddComponent<returnOnly>();
            GameObject canFill = Img(view, "CanFill", false).gameObject, shampooFill = Img(view, "ShampooFill", false).gameObject;
            Transform[] items = Imgs(view, "item1", "item2", "item3", "item4");
            foreach (Transform t in items) t.gameObject.SetActive(false);
            Transform tap = Go(view, "tap").transform;
            var water = tap.gameObject.AddComponent<FillWaterController>();
            water.CanFill = canFill;
            water.ShampooFill = shampooFill;
            water.CanPour = Img(view, "CanPour", false).gameObject;
            water.ShampooPour = Img(view, "ShampooPour", false).gameObject;
            water.item1 = items[0];
            water.item2 = items[1];
            water.item3 = items[2];
            water.item4 = items[3];
            water.returnBtn = back;
            OnClick(Img(tap, "fill"), water.Fill);
            OnClick(Img(tap, "pour"), water.Pour);
            Transform can = Img(view, "can");
            Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            sprite.name = "g2_s10_EmptyCan";
            can.GetComponent<Image>().sprite = sprite;
            var game = can.gameObject.AddComponent<FillGameController>();
            game.CanFill = canFill;
            game.ShampooFill = shampooFill;
            game.Return = back;
            game.item1 = items[0];
            game.item2 = items[1];
            OnClick(can, game.Fill);
        };
    }
}
