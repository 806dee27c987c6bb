using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns literal backslash-n pairs in a Text into real line breaks. It runs once, so text set later
/// is not converted.
/// </summary>
public class ReplaceText_n : MonoBehaviour
{
    Text text;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        text.text = text.text.Replace("\\n", "\n");
        print("text.preferredHeight---" + text.preferredHeight);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
