using UnityEngine;
using DG.Tweening;

/// <summary>
/// Uses only the base puzzle behaviour with no state of its own.
/// </summary>
public class MoveBox : baseGuizi
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnEnable()
    {
        base.OnEnable();

    }

    void Awake()
    {
        base.Awake();
    }
}
