using UnityEngine.UI;

/// <summary>
/// Shows the name of a collected piece; a click closes it (as the tip panel).
/// </summary>
public class getCLPPanel : showTipPanel
{
    public void show(string clpName)
    {
        GetComponent<Text>().text = clpName;
    }
}
