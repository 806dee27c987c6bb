using UnityEngine;

public class audioManager : MonoBehaviour
{
    static audioManager instance;
    AudioSource source;

    void Awake()
    {
        instance = this;
        source = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Null until one exists.
    /// </summary>
    public static audioManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Plays the clip at Resources path once; a missing clip plays nothing.
    /// </summary>
    public void PlaySoundEffect(string path)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (clip != null)
        {
            source.PlayOneShot(clip);
        }
    }
}
