/*
 * Handles pouring between a can and a shampoo bottle, and filling or emptying either one at a
 * water source, driven by the inventory item selected through gameSceneManager. FillGameController
 * sits on the target container's image. Its Fill compares that image's sprite name with the
 * selected item, plays a pouring animation clone, and After swaps both inventory items for ones
 * named from the new CanScript and ShampooScript amounts, ending the puzzle when either holds 300.
 * FillWaterController works on a single selected container, either filling it to full or pouring
 * it out. In both classes, isFilling blocks new requests until the coroutine finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


public class FillGameController : MonoBehaviour
{
    public GameObject CanFill;
    public GameObject ShampooFill;
    GameObject temp;
    GameObject seleOBJ;

    public Transform GetItem;
    public GameObject Return;

    /// <summary>
    /// Stays set from the moment Fill accepts a pair until After ends; each rejecting branch clears
    /// it again and shows Return so the player can leave.
    /// </summary>
    bool isFilling = false;

    public Transform item1;
    public Transform item2;

    public void Fill()
    {
        if (isFilling==false)
        {

        isFilling = true;
        Return.SetActive(false);
        // Stored in seleOBJ because After needs the same item's name 1.6 s later.
        seleOBJ = gameSceneManager.instance.GetSelectOBJ();

        //0là Can,1 là Shampoo
        if (transform.GetComponent<Image>().sprite.name == "g2_s10_EmptyCan" || transform.GetComponent<Image>().sprite.name == "g2_s10_HalfCan")
        {
            if (seleOBJ != null)
            {
                if (seleOBJ.name == "g2_s10_FullShampooBottle" || seleOBJ.name == "g2_s10_HalfShampooBottle")
                {
                    temp = Instantiate(ShampooFill, transform.parent);
                    temp.SetActive(true);
                    // Hides this container's image instantly while the clone animation plays in
                    // its place.
                    transform.GetComponent<Image>().DOFade(0, 0);
                    // Type 0 calls CanScript.Fill for this can; type 1 below calls
                    // ShampooScript.Fill for this bottle.
                    StartCoroutine(After(1.6f, 0));
                }
                else
                {
                    isFilling = false;
                    Return.SetActive(true);
                }
            }
            else
            {
                isFilling = false;
                Return.SetActive(true);
            }
        }
        else if (transform.GetComponent<Image>().sprite.name == "g2_s10_EmptyShampooBottle" || transform.GetComponent<Image>().sprite.name == "g2_s10_HalfShampooBottle")
        {
            if (seleOBJ != null)
            {
                if (seleOBJ.name == "g2_s10_FullCan" || seleOBJ.name == "g2_s10_HalfCan")
                {
                    temp = Instantiate(CanFill, transform.parent);
                    temp.SetActive(true);
                    transform.GetComponent<Image>().DOFade(0, 0);
                    StartCoroutine(After(1.6f, 1));
                }
                else
                {
                    isFilling = false;
                    Return.SetActive(true);
                }
            }
            else
            {
                isFilling = false;
                Return.SetActive(true);
            }
        }
        else
        {
            isFilling = false;
            Return.SetActive(true);
        }

        }
    }

    IEnumerator After(float time, int type)
    {
        yield return new WaitForSeconds(time);
        temp.SetActive(false);
        Destroy(temp);
        
        // Both the selected item and the item this image shows are consumed before their
        // replacements, named from the new amounts, are added.
        gameSceneManager.instance.useItem(seleOBJ.name, true);
        gameSceneManager.instance.useItem(transform.GetComponent<Image>().sprite.name, true);//去除背景图
        string itemName1 = string.Empty;
        string itemName2 = string.Empty;

        //0 là Can,1 là Bottle
        switch (type)
        {
            case 0:
                CanScript.Instance.Fill();
                // 500 counts as a full can and, below, 900 as a full bottle, while 0 gives the
                // empty name; any other amount maps to the half sprite. Example: the can reaching
                // 500 and the shampoo reaching 0 gives FullCan plus EmptyShampooBottle.
                if (CanScript.Instance.CurrentAmount == 500)
                    itemName1 = "g2_s10_FullCan";
                else
                    itemName1 = "g2_s10_HalfCan";
                if (ShampooScript.Instance.CurrentAmount == 0)
                    itemName2 = "g2_s10_EmptyShampooBottle";
                else
                    itemName2 = "g2_s10_HalfShampooBottle";
                break;
            case 1:
                ShampooScript.Instance.Fill();
                if (CanScript.Instance.CurrentAmount == 0)
                    itemName1 = "g2_s10_EmptyCan";
                else
                    itemName1 = "g2_s10_HalfCan";
                if (ShampooScript.Instance.CurrentAmount == 900)
                    itemName2 = "g2_s10_FullShampooBottle";
                else
                    itemName2 = "g2_s10_HalfShampooBottle";
                break;
        }

        PointerEventData pointer = new PointerEventData(EventSystem.current);
        // When CheckForComplete succeeds it has already granted the 300 item, so the usual pair is
        // not returned.
        if (!CheckForComplete())
        {
            //添加到背包
            gameSceneManager.instance.getItem(item1, itemName1, 1);
            gameSceneManager.instance.getItem(item2, itemName2, 1);
        }
        yield return new WaitForSeconds(0.7f);
        Return.SetActive(true);
        // Shows Return and sends it a synthetic pointer click, so whatever handles Return's click
        // runs as if the player had pressed it.
        ExecuteEvents.Execute(Return, pointer, ExecuteEvents.pointerClickHandler);

        isFilling = false;
    }

    //完成检测
    bool CheckForComplete()
    {
        // The can is checked first, so if both reach 300 only the can item is granted; either case
        // moves to page 6 and returns true.
        if (CanScript.Instance.CurrentAmount == 300)
        {
            string itemName = "g2_s10_300Can";
            gameSceneManager.instance.getItem(item1, itemName, 1);
            GameManager.GetInstance().changeCurPage(6);
            return true;
        }
        else if (ShampooScript.Instance.CurrentAmount == 300)
        {
            string itemName = "g2_s10_300Shampoo";
            gameSceneManager.instance.getItem(item2, itemName, 1);
            GameManager.GetInstance().changeCurPage(6);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets alpha each time the object is enabled, undoing the instant fade that Fill applies.
    /// </summary>
    private void OnEnable()
    {
        transform.GetComponent<Image>().DOFade(1, 0);
    }
}

//盛水
public class FillWaterController : MonoBehaviour
{
    public GameObject CanFill;
    public GameObject CanPour;
    public GameObject ShampooFill;
    public GameObject ShampooPour;
    public GameObject click;

    GameObject temp;
    GameObject seleOBJ;

    public Transform GetItem;
    public Transform item1;
    public Transform item2;
    public Transform item3;
    public Transform item4;

    /// <summary>
    /// Shared by Fill and Pour, so only one fill or pour runs at a time; it is cleared when no
    /// selected item qualifies or when After finishes.
    /// </summary>
    bool isFilling = false;

    public GameObject returnBtn;//返回按钮

    public void Fill()
    {
        if (isFilling == false)
        {
            isFilling = true;

            // Empty or half containers can be filled, and full or half ones poured, so a half
            // container is accepted by both Fill and Pour.
            seleOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (seleOBJ != null)
            {
                if (seleOBJ.name == "g2_s10_EmptyShampooBottle" || seleOBJ.name == "g2_s10_HalfShampooBottle")
                {
                    temp = Instantiate(ShampooFill, transform.parent);
                    temp.SetActive(true);
                    // Types 0 and 1 fill the bottle or the can to full after 1.3 s; Pour uses
                    // types 2 and 3 with a 1.6 s wait.
                    StartCoroutine(After(1.3f, 0));
                    return;
                }
            }
            if (seleOBJ != null)
            {
                if (seleOBJ.name == "g2_s10_EmptyCan" || seleOBJ.name == "g2_s10_HalfCan")
                {
                    temp = Instantiate(CanFill, transform.parent);
                    temp.SetActive(true);
                    StartCoroutine(After(1.3f, 1));
                    return;
                }
            }
            isFilling = false;
        }
    }

    public void Pour()
    {
        if (isFilling == false)
        {
            isFilling = true;
            seleOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (seleOBJ != null)
            {
                if (seleOBJ.name == "g2_s10_FullShampooBottle" || seleOBJ.name == "g2_s10_HalfShampooBottle")
                {
                    temp = Instantiate(ShampooPour, transform.parent);
                    temp.SetActive(true);
                    StartCoroutine(After(1.6f, 2));
                    return;
                }
            }
            if (seleOBJ != null)
            {
                if (seleOBJ.name == "g2_s10_FullCan" || seleOBJ.name == "g2_s10_HalfCan")
                {
                    temp = Instantiate(CanPour, transform.parent);
                    temp.SetActive(true);
                    StartCoroutine(After(1.6f, 3));
                    return;
                }
            }
            isFilling = false;
        }
    }

    IEnumerator After(float time, int type)
    {
        // Runs synchronously inside StartCoroutine, before the first yield, so the back button
        // disappears as the animation starts.
        returnBtn.SetActive(false);
        yield return new WaitForSeconds(time);
        temp.SetActive(false);
        Destroy(temp);
        // Only the selected container is consumed here; the item given back for types 0 to 3 is
        // always a full or an empty one, whatever half state it started in.
        gameSceneManager.instance.useItem(seleOBJ.name, true);

        string itemName = string.Empty;
        switch (type)
        {
            case 0:
                ShampooScript.Instance.FillToFull();
                itemName = "g2_s10_FullShampooBottle";
                break;
            case 1:
                CanScript.Instance.FillToFull();
                itemName = "g2_s10_FullCan";
                break;
            case 2:
                ShampooScript.Instance.Pour();
                itemName = "g2_s10_EmptyShampooBottle";
                break;
            case 3:
                CanScript.Instance.Pour();
                itemName = "g2_s10_EmptyCan";
                break;
        }

        //添加到背包
        Transform showItemGets = null;

        // Maps the resulting item name to its display Transform: item1 for the full can, item2 for
        // the full bottle, item3 for the empty bottle, item4 for the empty can.
        if (itemName == "g2_s10_FullShampooBottle")
        {
            showItemGets = item2;
        }
        else
        if (itemName == "g2_s10_FullCan")
        {
            showItemGets = item1;
        }
        else
        if (itemName == "g2_s10_EmptyShampooBottle")
        {
            showItemGets = item3;
        }
        else
         if (itemName == "g2_s10_EmptyCan")
        {
            showItemGets = item4;
        }
        gameSceneManager.instance.getItem(showItemGets, itemName, 1);
        yield return new WaitForSeconds(0.7f);
        // isFilling stays set for an extra 0.7 s after the item is granted, then the back button
        // returns.
        isFilling = false;
        returnBtn.SetActive(true);
    }
}
