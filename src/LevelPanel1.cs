using UnityEngine;

/// <summary>
/// On the level select: instance is set while it is shown, so an unlock bought there loads the
/// level at once.
/// </summary>
public class LevelPanel1 : MonoBehaviour
{
    public static LevelPanel1 instance;

    void OnEnable()
    {
        instance = this;
    }

    void OnDisable()
    {
        instance = null;
    }
}
