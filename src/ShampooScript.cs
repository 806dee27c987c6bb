/*
 * Tracks a shampoo amount that persists through SQLManager under ShampooValue at level 1, scene 9.
 * The single instance is created lazily and loads the amount once, and every assignment to
 * CurrentAmount writes it back.
 */
using System;

public class ShampooScript
{
    private static ShampooScript instance;

    private int currentAmount = 0;

    public ShampooScript()
    {
        // Convert.ToInt32 throws if the stored text is not a number.
        currentAmount = Convert.ToInt32(SQLManager.GetInstance().GetOtherInfo("ShampooValue", "0", 1, 9));
    }

    public static ShampooScript Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ShampooScript();
            }
            return instance;
        }
    }

    public int CurrentAmount
    {
        get
        {
            return currentAmount;
        }
        set
        {
            SQLManager.GetInstance().SetOtherInfo("ShampooValue" ,"" +value,1,9);
            currentAmount = value;
        }
    }

    public void Fill()
    {
        // Moves the can's amount into the shampoo, capped at 900. On overflow the can keeps the
        // excess, which is computed before CurrentAmount changes. For example, 700 + 300 = 1000 >
        // 900, so the can becomes 100 and the shampoo 900.
        if (CurrentAmount + CanScript.Instance.CurrentAmount > 900)
        {
            //OverFlow
            CanScript.Instance.CurrentAmount = (CurrentAmount + CanScript.Instance.CurrentAmount) - 900;
            CurrentAmount = 900;
        }
        else
        {
            //No OverFlow
            CurrentAmount = CurrentAmount + CanScript.Instance.CurrentAmount;
            CanScript.Instance.CurrentAmount = 0;
        }
        Print();
    }

    public void FillToFull()
    {
        CurrentAmount = 900;
        Print();
    }

    public void Pour()
    {
        CurrentAmount = 0;
        Print();
    }

    private void Print()
    {
        UnityEngine.Debug.Log("Can: " + CanScript.Instance.CurrentAmount);
        UnityEngine.Debug.Log("Shampoo: " + Instance.CurrentAmount);
    }
}
