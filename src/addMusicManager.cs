using UnityEngine;

public class addMusicManager : MonoBehaviour
{
    /// <summary>
    /// Adds an audioManager only when none exists, so one is present before other scripts use it.
    /// </summary>
    void Awake(){
        if (audioManager.GetInstance() == null)
        this.gameObject.AddComponent(typeof(audioManager));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
