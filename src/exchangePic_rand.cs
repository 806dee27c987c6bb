/*
 * A swap puzzle. Start deals the numbers 1 to n, where n is the count of entries in ansStr, onto
 * the buttons in random order, and each button shows its child named after its current number.
 * Tapping one button outlines it, and tapping a second swaps their numbers and redraws both. After
 * each swap, check compares every position with the parsed answer and calls onOpen when all match
 * and GetCanOp allows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class exchangePic_rand : baseGuizi {

    /// <summary>
    /// numb[k] is the picture number shown on the button named k + 1; SetNumb and GetNumb convert
    /// between the two.
    /// </summary>
    List<int> numb = new List<int>();
    Transform click_btn;
    /// <summary>
    /// Target number for each position, in the same order as numb.
    /// </summary>
    public ArrayList ansArray = new ArrayList();
    public GameObject seleOBJ;
    Transform SeleTransform;
    public string ansStr;
    public bool hasSeleTransform;
    Transform btnRoot;
    bool isOver;

    /// <summary>
    /// Fixed slots for buttons named 1 to 16 under btn; any name not present stays null and gets no
    /// click handler.
    /// </summary>
    Transform btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10, btn11, btn12, btn13, btn14, btn15, btn16;

    List<int> randList = new List<int>();

    // Use this for initialization
    void Start()
    {
        btnRoot = transform.Find("btn");
        // ansStr is a comma list of numbers such as 3,1,2, which gives three pictures whose goal
        // order is 3, 1, 2; int.Parse throws on any entry that is not a number, including the
        // empty one after a trailing comma.
        string[] ansSplit = ansStr.Split(',');
        for (int i = 0; i < ansSplit.Length; i++) {
            randList.Add(i + 1);
        }
        // Fisher–Yates shuffle: each pick takes a random position among the first remaining
        // entries, then the last unused one is moved into the hole. For example, [1,2,3] picking
        // index 0 gives 1, leaving [3,2].
        int remaining = randList.Count;
        // The bound stays at n because entries are overwritten, not removed, while remaining drops
        // from n to 0; Random.Range with ints excludes its upper value, so index never reaches
        // remaining.
        for (int i = 0; i < randList.Count; i++) {
            int index = Random.Range(0, remaining);
            numb.Add(randList[index]);
            remaining--;
            randList[index] = randList[remaining];
        }
        for (int i = 0; i < numb.Count; i++) {
            if (i < ansSplit.Length) {
                ansArray.Add(int.Parse(ansSplit[i]));
            } else {
                ansArray.Add(0);
            }
        }
        if (hasSeleTransform)
        {
            SeleTransform = transform.Find("seleRoot");
        }
        btn1 = btnRoot.Find("1");
        btn2 = btnRoot.Find("2");
        btn3 = btnRoot.Find("3");
        btn4 = btnRoot.Find("4");
        btn5 = btnRoot.Find("5");
        btn6 = btnRoot.Find("6");
        btn7 = btnRoot.Find("7");
        btn8 = btnRoot.Find("8");
        btn9 = btnRoot.Find("9");
        btn10 = btnRoot.Find("10");
        btn11 = btnRoot.Find("11");
        btn12 = btnRoot.Find("12");
        btn13 = btnRoot.Find("13");
        btn14 = btnRoot.Find("14");
        btn15 = btnRoot.Find("15");
        btn16 = btnRoot.Find("16");

        if (btn1) {
            NewEventInterface.AddOnEvent(btn1, Click);
        }
        if (btn2) {
            NewEventInterface.AddOnEvent(btn2, Click);
        }
        if (btn3) {
            NewEventInterface.AddOnEvent(btn3, Click);
        }
        if (btn4) {
            NewEventInterface.AddOnEvent(btn4, Click);
        }
        if (btn5) {
            NewEventInterface.AddOnEvent(btn5, Click);
        }
        if (btn6) {
            NewEventInterface.AddOnEvent(btn6, Click);
        }
        if (btn7) {
            NewEventInterface.AddOnEvent(btn7, Click);
        }
        if (btn8) {
            NewEventInterface.AddOnEvent(btn8, Click);
        }
        if (btn9) {
            NewEventInterface.AddOnEvent(btn9, Click);
        }
        if (btn10) {
            NewEventInterface.AddOnEvent(btn10, Click);
        }
        if (btn11) {
            NewEventInterface.AddOnEvent(btn11, Click);
        }
        if (btn12) {
            NewEventInterface.AddOnEvent(btn12, Click);
        }
        if (btn13) {
            NewEventInterface.AddOnEvent(btn13, Click);
        }
        if (btn14) {
            NewEventInterface.AddOnEvent(btn14, Click);
        }
        if (btn15) {
            NewEventInterface.AddOnEvent(btn15, Click);
        }
        if (btn16) {
            NewEventInterface.AddOnEvent(btn16, Click);
        }
        // Draws the first n children of btnRoot; initBtnNumb indexes numb by each child's name, so
        // those children must be named 1 to n.
        for (int i = 0; i < numb.Count; i++) {
            initBtnNumb(btnRoot.GetChild(i).gameObject);
        }
    }

    void OpenBox() {
        transform.parent.parent.SendMessage("open");
    }

    /// <summary>
    /// Three cases: tapping the held button drops the selection, tapping with none held selects it,
    /// and tapping another swaps. For example, holding 2 with numb[1] = 3 and tapping 5 with
    /// numb[4] = 1 leaves numb[1] = 1 and numb[4] = 3.
    /// </summary>
    public void Click(Transform tr)
    {
        GameObject go = tr.gameObject;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (seleOBJ == go)
        {
            seleOBJ = null;
            hideOutLine(go);
        }
        else if (seleOBJ == null)
        {
            seleOBJ = go;
            showOutLin(go);
        }
        else {
            int numb1 = GetNumb(int.Parse(seleOBJ.name));
            int numb2 = GetNumb(int.Parse(go.name));
            SetNumb(seleOBJ, numb2);
            SetNumb(go, numb1);
            // Redrawing also clears every highlight through init, so the first button's outline
            // disappears before seleOBJ is dropped.
            initBtnNumb(go);
            initBtnNumb(seleOBJ);
            seleOBJ = null;
            check();
        }
        
    }

    void SetNumb(GameObject go , int nmb) {
        numb[int.Parse(go.name)-1] = nmb;
    }

    int GetNumb(int n) {
        return numb[n-1];
    }

    void check() {
        for (int i = 0; i < numb.Count; i++) {
            if (numb[i] != (int)ansArray[i]) {
                return;
            }
        }
        if (GetCanOp()) {
            onOpen();
        }
    }


    /// <summary>
    /// Clearing an outline also resets each child's Image material, which showOutLin does not set.
    /// </summary>
    void hideOutLine(GameObject go) {
        if (hasSeleTransform)
        {
            SeleTransform.Find(go.name).gameObject.SetActive(false);
        }
        else {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
                go.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().material = null;
            }
        }
    }

    void showOutLin(GameObject go) {
        if (hasSeleTransform)
        {
            SeleTransform.Find(go.name).gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = true;
            }
        }
    }

    void initBtnNumb(GameObject go) {
        if (go == null) {
            return;
        }
        init(go);
        // A number of 3 shows the child named 3; Find returns null for an absent name, and
        // .gameObject then throws.
        GameObject childGO = go.transform.Find(numb[int.Parse(go.name)-1] + string.Empty).gameObject;
        childGO.SetActive(true);
    }

    void init(GameObject go) {
        for (int i = 0; i < go.transform.childCount; i++) {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (hasSeleTransform)
        {
            for (int i = 0; i < SeleTransform.childCount; i++)
            {
                SeleTransform.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
                go.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().material = null;
            }
        }
    }
}
