/*
 * Keeps one persisted can level, capped at 500, shared through a lazily created singleton. Every
 * change to CurrentAmount is written through SQLManager before the field updates, and Fill moves
 * liquid from the ShampooScript singleton into the can.
 */
using System;

public class CanScript
{
    private static CanScript instance;

    private int currentAmount = 0;

    public CanScript()
    {
        currentAmount = Convert.ToInt32(SQLManager.GetInstance().GetOtherInfo("CanValue", "0", 1, 9));
    }

    public static CanScript Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CanScript();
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
            SQLManager.GetInstance().SetOtherInfo("CanValue" ,"" +value,1,9);
            currentAmount = value;
        }
    }

    public void Fill()
    {
        // For example, a can at 400 with shampoo at 250 overflows: shampoo keeps 150 and the can
        // becomes 500. Shampoo is set first because its new value is computed from the can's level
        // before the can changes.
        if (CurrentAmount + ShampooScript.Instance.CurrentAmount > 500)
        {
            //OverFlow
            ShampooScript.Instance.CurrentAmount = (CurrentAmount + ShampooScript.Instance.CurrentAmount) - 500;
            CurrentAmount = 500;
        }
        else
        {
            //No OverFlow
            CurrentAmount = CurrentAmount + ShampooScript.Instance.CurrentAmount;
            ShampooScript.Instance.CurrentAmount = 0;
        }
        Print();
    }

    public void FillToFull()
    {
        CurrentAmount = 500;
        Print();
    }

    public void Pour()
    {
        CurrentAmount = 0;
        Print();
    }

    private void Print()
    {
        UnityEngine.Debug.Log("Can: " + Instance.CurrentAmount);
        UnityEngine.Debug.Log("Shampoo: " + ShampooScript.Instance.CurrentAmount);
    }
}
