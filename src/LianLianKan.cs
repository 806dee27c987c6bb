/*
 * Runs a pair-matching board in which buttons pair up by name. Each press plays a tween on the
 * button's first child and then compares the button with the previous pick. A matched pair stops
 * taking raycasts and shows its second child. Check calls onOpen once no button takes raycasts any
 * more, and OnEnable rebuilds this state each time the board is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LianLianKan : baseGuizi
{
    public Transform[] btns;
    public Transform border;
    private Transform curBtn;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click);
        }
    }

    /// <summary>
    /// Re-enables every button, hides the matched marks and drops the first pick on each show.
    /// </summary>
    void OnEnable() {
        base.OnEnable();
        curBtn = null;
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].GetComponent<Image>().raycastTarget = true;
            btns[i].GetChild(1).gameObject.SetActive(false);
        }
    }

    void Click(Transform go) {
        Debug.Log("go:  "+go.name);
        // Scaling to 1 over 0.2 s and then to 1 again over 2 s keeps the first child visible for
        // about 2.2 s before it is zeroed and the pick is judged.
        go.GetChild(0).DOScale(1, 0.2f).OnComplete(()=> {
            go.GetChild(0).DOScale(1, 2).OnComplete(()=> {
                go.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                // Two different buttons with equal names count as a match; in any other case this
                // press becomes the pick that the next press is compared against.
                if (curBtn != null && go.name == curBtn.name &&  go != curBtn) {
                    go.GetComponent<Image>().raycastTarget = false;
                    curBtn.GetComponent<Image>().raycastTarget = false;

                    go.GetChild(1).gameObject.SetActive(true);

                    curBtn.GetChild(1).gameObject.SetActive(true);

                    Debug.Log("curBtn:  " + curBtn.name);
                }
                else {
                    curBtn = go;
                }
                Check();
            });
            
        });


        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The board is complete when no button still takes raycasts, which means every button has been
    /// matched.
    /// </summary>
    void Check() {

        bool isSuccess = true;
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i].GetComponent<Image>().raycastTarget)
            {
                isSuccess = false;
            }
        }

        if (isSuccess)
        {
            if (GetCanOp())
            {
                onOpen();
            }
           
        }
    }
}
