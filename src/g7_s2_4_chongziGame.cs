/*
 * Only forwards OnEnable and Awake to baseGuizi.
 */
using UnityEngine;

public class g7_s2_4_chongziGame : baseGuizi {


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
