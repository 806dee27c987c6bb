using UnityEngine;

/// <summary>
/// The one T, made on first use on its own object named after T, kept across scene loads.
/// </summary>
public class GetInstance<T> where T : Component
{
    static T instance;

    public static T Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<T>();
        }
        return instance;
    }
}
