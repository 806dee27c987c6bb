using UnityEngine;

/// <summary>
/// A weight of the balance: a click selects it (its sibling index) and shows only its mark
/// (child 0).
/// </summary>
public class WeightScript : MonoBehaviour
{
    public static int SelectedWeightIndex;

    void Start()
    {
        NewEventInterface.AddOnEvent(transform, Click);
    }

    void Click(Transform tr)
    {
        SelectedWeightIndex = transform.GetSiblingIndex();
        foreach (Transform weight in transform.parent)
        {
            weight.GetChild(0).gameObject.SetActive(weight == transform);
        }
    }
}
