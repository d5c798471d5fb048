using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timers counted down by frame time, on an object kept across scene loads. Ids start at 1, so
/// callers keep 0 for "no timer".
/// </summary>
public class timerManager : MonoBehaviour
{
    public delegate void TimerCallback(int timerID, object userData);

    class Timer
    {
        public int id;
        public float left;
        public float interval;
        public TimerCallback callback;
        public object obj;
    }

    private static timerManager instance;
    private static int lastID;
    private List<Timer> timers = new List<Timer>();

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("timerManager");
            DontDestroyOnLoad(obj);
            instance = obj.AddComponent<timerManager>();
        }
        return instance;
    }

    /// <summary>
    /// Calls callback once after delay seconds with the id and obj.
    /// </summary>
    public int addTimer(float delay, TimerCallback callback, object obj = null)
    {
        return addTimer(delay, 0, callback, obj);
    }

    /// <summary>
    /// Calls callback after delay seconds, then every interval seconds until cancelled.
    /// </summary>
    public int addTimer(float delay, float interval, TimerCallback callback, object obj = null)
    {
        lastID++;
        timers.Add(new Timer { id = lastID, left = delay, interval = interval, callback = callback, obj = obj });
        return lastID;
    }

    public void cancelTimer(int id)
    {
        timers.RemoveAll(t => t.id == id);
    }

    void Update()
    {
        foreach (Timer t in timers.ToArray())
        {
            // A callback earlier in this frame may have cancelled it.
            if (!timers.Contains(t))
            {
                continue;
            }
            t.left -= Time.deltaTime;
            if (t.left > 0)
            {
                continue;
            }
            if (t.interval > 0)
            {
                t.left += t.interval;
            }
            else
            {
                timers.Remove(t);
            }
            t.callback(t.id, t.obj);
        }
    }
}
