using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timers run from Update: a one-shot fires once after delay and is removed; a repeating one fires
/// after delay, then every repeat seconds, until cancelTimer. Ids start at 1 and are never reused.
/// </summary>
public class timerManager : MonoBehaviour
{
    public delegate void timerCallback(int timerID, object userData);

    class timer
    {
        public int id;
        public float time;
        public float repeat;
        public timerCallback cb;
        public object userData;
    }

    static timerManager instance;
    static int lastID;
    List<timer> timers = new List<timer>();

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("timerManager");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<timerManager>();
        }
        return instance;
    }

    public int addTimer(float delay, timerCallback cb, object userData = null)
    {
        return add(delay, 0, cb, userData);
    }

    public int addTimer(float delay, float repeat, timerCallback cb)
    {
        return add(delay, repeat, cb, null);
    }

    int add(float delay, float repeat, timerCallback cb, object userData)
    {
        timer t = new timer();
        t.id = ++lastID;
        t.time = delay;
        t.repeat = repeat;
        t.cb = cb;
        t.userData = userData;
        timers.Add(t);
        return t.id;
    }

    public void cancelTimer(int id)
    {
        timers.RemoveAll(t => t.id == id);
    }

    void Update()
    {
        foreach (timer t in timers.ToArray())
        {
            if (!timers.Contains(t))
            {
                continue;
            }
            t.time -= Time.deltaTime;
            // A little slack so that float sums of frame times reach the delay on time.
            if (t.time > 0.0001f)
            {
                continue;
            }
            if (t.repeat > 0)
            {
                t.time += t.repeat;
            }
            else
            {
                timers.Remove(t);
            }
            t.cb(t.id, t.userData);
        }
    }
}
