// The puzzle scenes of levels 5 to 8, up to g8_rotate: each view as Unity's inspector would have it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static partial void AddPuzzlesG5ToG8(Dictionary<string, Action<Transform>> puzzles)
    {
        // a trigger box of the caterpillar maze at (x, y)
        void Box(Transform parent, string name, float x, float y, Type script)
        {
            GameObject go = Go(parent, name, typeof(BoxCollider), script);
            go.transform.localPosition = new Vector3(x, y);
            BoxCollider box = go.GetComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.1f, 0.1f, 1);
        }

        puzzles["g5_chuGuiPassword"] = view =>
        {
            g5_chuGuiPassword p = Puzzle<g5_chuGuiPassword>(view, "21");
            p.shows = Go(view, "shows").transform;
            Numbered(view, "shows", 1, 3);
            p.btns = new Transform[3];
            for (int i = 0; i < 3; i++) p.btns[i] = Label(view, "btns/" + (i + 1), "0").transform;
            p.answer = new[] { 1, 2, 1 };
        };
        puzzles["g5_daying"] = view =>
        {
            g5_daying p = Puzzle<g5_daying>(view, "22");
            p.btn = Go(view, "btn").transform;
            p.show = Go(view, "show").transform;
            for (int i = 11; i <= 44; i++)
            {
                if (i % 10 < 1 || i % 10 > 4) continue;
                Img(p.btn, i + "");
                Img(p.show, i + "", false);
            }
        };
        puzzles["g5_door"] = view =>
        {
            g5_door p = Puzzle<g5_door>(view, "23");
            p.show = new Transform[4];
            for (int i = 0; i < 4; i++) p.show[i] = Label(view, "show/" + i).transform;
            p.btns = Numbered(view, "btns", 0, 10);
            p.answer = "3142";
        };
        puzzles["g5_s1_3_fanPaiZi"] = view =>
        {
            g5_s1_3_fanPaiZi p = Puzzle<g5_s1_3_fanPaiZi>(view, "24");
            p.btns = Numbered(view, "btns", 0, 3);
            p.shows = Numbered(view, "shows", 0, 3, false);
        };
        puzzles["g5_showChange"] = view =>
        {
            g5_showChange p = Puzzle<g5_showChange>(view, "25");
            p.clothes = Go(view, "clothes").transform;
            Numbered(view, "clothes", 1, 4);
            p.btn = Img(view, "btn");
        };
        puzzles["g5_shunxu"] = view =>
        {
            g5_shunxu p = Puzzle<g5_shunxu>(view, "26");
            p.btns = Numbered(view, "btns", 1, 4);
            p.shows = Go(view, "shows").transform;
            Numbered(view, "shows", 1, 4);
            p.answer = "2413";
        };
        puzzles["g6_move"] = view =>
        {
            g6_move p = Puzzle<g6_move>(view, "27");
            p.contrl = Go(view, "contrl").transform;
            p.move_shang = Img(p.contrl, "shang");
            p.move_xia = Img(p.contrl, "xia");
            p.move_zuo = Img(p.contrl, "zuo");
            p.move_you = Img(p.contrl, "you");
            p.contrl.gameObject.SetActive(false);
            p.avatar = Go(view, "avatar", typeof(CharacterController)).transform;
            Img(p.avatar, "icon");
            p.avatar.gameObject.SetActive(false);
            p.putItemRoot = Go(view, "putItemRoot").transform;
            p.putItems = Numbered(view, "putItemRoot", 0, 1);
            p.pos = new[] { new Vector2(0, 0) };
            p.lines = Numbered(view, "lines", 0, 7, false);
            p.trager = Go(view, "trager").transform;
            // Cell n joins grid nodes (x1, y1) and (x2, y2), 0.5 apart, with a trigger box a
            // quarter in from each end. Cells 1, 3, 5, 7 lead right, up, right, up to the goal.
            int[] cells = { 0, 0, 1, 0, 1, 0, 2, 0, 1, 0, 1, 1, 1, 1, 1, 2, 1, 1, 2, 1, 2, 1, 3, 1, 2, 1, 2, 2 };
            for (int i = 0; i < 28; i += 4)
            {
                Transform cell = Go(p.trager, (i / 4 + 1) + "", typeof(targetGroupman)).transform;
                Box(cell, "a", (cells[i] * 3 + cells[i + 2]) / 8f, (cells[i + 1] * 3 + cells[i + 3]) / 8f, typeof(g6_enterColider));
                Box(cell, "b", (cells[i] + cells[i + 2] * 3) / 8f, (cells[i + 1] + cells[i + 3] * 3) / 8f, typeof(g6_enterColider));
            }
            Box(view, "goal", 1, 1, typeof(g7_s2_4_enterOver));
        };
        puzzles["g6_s1_按格子小游戏"] = view =>
        {
            g6_s1_按格子小游戏 p = Puzzle<g6_s1_按格子小游戏>(view, "28");
            p.restartBtn = Img(view, "restartBtn");
            p.btns = Numbered(view, "btns", 0, 4);
            p.shows = Numbered(view, "shows", 0, 4, false);
            p.ans = new[] { 1, 0, 1, 0 };
        };
        puzzles["g6_shaizi"] = view =>
        {
            g6_shaizi p = Puzzle<g6_shaizi>(view, "29");
            p.shows = Numbered(view, "shows", 0, 6);
            p.btn = Img(view, "btn");
        };
        puzzles["g6_shuiLongTou"] = view =>
        {
            g6_shuiLongTou p = Puzzle<g6_shuiLongTou>(view, "30");
            p.item = Img(view, "item");
            p.left = Img(view, "left");
            p.right = Img(view, "right");
            p.answer = "0011";
        };
        puzzles["g6_yaokongqi"] = view =>
        {
            g6_yaokongqi p = Puzzle<g6_yaokongqi>(view, "31");
            p.shows = Go(view, "shows").transform;
            Numbered(view, "shows", 1, 9, false);
            p.numShow = Label(view, "numShow", "0").transform;
            p.resetBtn = Img(view, "resetBtn");
            p.okBtn = Img(view, "okBtn");
            p.btns = Numbered(view, "btns", 0, 10);
        };
        puzzles["g7_clock"] = view =>
        {
            g7_clock p = Puzzle<g7_clock>(view, "32");
            p.hour = Img(view, "hour");
            p.minute = Img(view, "minute");
            p.hourBtn = Img(view, "hourBtn");
            p.minuteBtn = Img(view, "minuteBtn");
        };
        puzzles["g7_s1_10_xiaoyouxi"] = view =>
        {
            g7_s1_10_xiaoyouxi p = Puzzle<g7_s1_10_xiaoyouxi>(view, "33");
            p.btns = Numbered(view, "btns", 0, 4);
            p.start_values = new[] { 1, 3, 2, 0 };
            p.ans_values = new[] { 2, 0, 0, 2 };
            p.dushu = 90;
        };
        puzzles["g7_s2_4_chongziGame"] = view => Puzzle<g7_s2_4_chongziGame>(view, "34");
        puzzles["g7_yinzhang"] = view =>
        {
            // Its solved patterns are level 10 scene 1's ids 99 and 100: the first as its own id.
            GameManager.cur_level = 10;
            GameManager.cur_scene = 1;
            g7_yinzhang p = Puzzle<g7_yinzhang>(view, "100");
            p.btns = Numbered(view, "btns", 0, 9);
            p.shows = Numbered(view, "shows", 0, 9, false);
        };
        puzzles["g7_youxipan"] = view =>
        {
            g7_youxipan p = Puzzle<g7_youxipan>(view, "35");
            p.ball = Img(view, "ball");
            p.left = Img(view, "left");
            p.up = Img(view, "up");
            p.right = Img(view, "right");
            p.down = Img(view, "down");
        };
        puzzles["g8_huaibiao"] = view =>
        {
            g8_huaibiao p = Puzzle<g8_huaibiao>(view, "36");
            p.hour = Img(view, "hour");
            p.minute = Img(view, "minute");
            p.hourBtn = Img(view, "hourBtn");
            p.minuteBtn = Img(view, "minuteBtn");
        };
        puzzles["g8_rotate"] = view =>
        {
            g8_rotate p = Puzzle<g8_rotate>(view, "37");
            p.btnCount = 3;
            p.shows = Go(view, "shows").transform;
            Numbered(view, "shows", 0, 3);
            p.btn = new List<Transform>(Numbered(view, "btn", 0, 3));
            p.star = new List<int> { 3, 1, 2 };
            p.ans = new List<int> { 0, 2, 2 };
            p.每次旋转的角度 = 90;
        };
    }
}
