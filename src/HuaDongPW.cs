/*
 * Resets a set of two-state toggles each time the object is enabled, and opens once every toggle
 * under btn shows its second child. Init puts each black entry on child 1 and each white entry on
 * child 0. Check then scans btn's children, and it calls onOpen from baseGuizi only when GetCanOp
 * allows it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HuaDongPW : baseGuizi
{
    public Transform btn;
    public Transform[] black;
    public Transform[] white;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnEnable() {
        base.OnEnable();
        Init();
    }

    private void Init() {
        for (int i = 0; i < black.Length; i++)
        {
            black[i].GetChild(1).gameObject.SetActive(true);
            black[i].GetChild(0).gameObject.SetActive(false);
        }

        for (int i = 0; i < white.Length; i++)
        {
            white[i].GetChild(0).gameObject.SetActive(true);
            white[i].GetChild(1).gameObject.SetActive(false);
        }
    }

    void Awake()
    {
        base.Awake();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log(11);
    }

    public void Check() {

        // Starts true and only ever turns false, so a btn with no children also counts as success.
        bool isSuccess = true;
        for (int i = 0; i < btn.childCount; i++)
        {
            if (!btn.GetChild(i).GetChild(1).gameObject.activeSelf)
            {
                isSuccess = false;
            }
        }

        if (isSuccess) {
            if (GetCanOp())
            {
                onOpen();
            }
            Debug.Log("PWsuccess");
        }
    }
}
