/*
 * Counts pours of exactly 7 into ClickBtn. When the selected item is listed in useItems and its
 * stored volume is 7, the item is used, stepCount rises and is saved under "shuiStep". The puzzle
 * opens when the count reaches 3. Because Start reads the count back from "shuiStep", progress
 * resumes across loads.
 */
using UnityEngine;
using System.Collections;

public class daoshui7ml : baseGuizi
{
    public Transform ClickBtn;
    string step;
    /// <summary>
    /// 可以使用的物品
    /// </summary>
    public string[] useItems;
    int stepCount;
    ArrayList useList = new ArrayList();

    void Start()
    {
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
        }
        // The default is "1", so on a fresh start two qualifying pours reach 3.
        step = GetOtherInfo("shuiStep","1");
        NewEventInterface.AddOnEvent(ClickBtn, Click);
        stepCount = int.Parse(step);
    }

    void Click(Transform tr)
    {

        GameObject _go = gameSceneManager.instance.GetSelectOBJ();
        if (_go != null)
        {
            if (useList.Contains(_go.name))
            {
                if (getCurWolt(_go.name) == 7) 
                {
                    gameSceneManager.instance.useItem(_go.name, true);
                    stepCount++;
                    SetOtherInfo("shuiStep", stepCount + "");
                    // The check is an equality, so pours after the third do not call onOpen again.
                    if (stepCount == 3)
                    {
                        onOpen();
                    }
                }
            }
        }
    }

    void OnEnable()
    {
        base.OnEnable();
    }



    void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Reads the volume stored under "shui_9ml" or "shui_14ml" for the two named cups, treating
    /// empty as 0. Any other name gives 0, so it never matches 7.
    /// </summary>
    int getCurWolt(string _name)
    {
        if (_name == "g6_9ml量杯_中")
        {
            return GetOtherInfo("shui_9ml") == string.Empty ? 0 : int.Parse(GetOtherInfo("shui_9ml"));
        }
        if (_name == "g6_14ml量杯_中")
        {

            return GetOtherInfo("shui_14ml") == string.Empty ? 0 : int.Parse(GetOtherInfo("shui_14ml"));
        }

        return 0;
    }

}
