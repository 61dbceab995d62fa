using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls a method after a delay, once or repeatedly, on the main thread.
/// </summary>
public class TimerMgr : Singleton<TimerMgr>
{
    private class Timer
    {
        public Delegate callback;
        public object arg;
        public float time;
        public float interval;
        public int loop;    // calls left; 0 repeats until cancelled
    }

    private readonly List<Timer> timers = new List<Timer>();

    /// <summary>
    /// loop is the number of calls (null or 1 once, 0 until cancelled), interval the time between them.
    /// </summary>
    public void AddTimer(float delay, Action callback)
    {
        Add(delay, callback, null, 1, 0);
    }

    public void AddTimer(float delay, Action callback, int? loop, float interval = 0)
    {
        Add(delay, callback, null, loop ?? 1, interval);
    }

    public void AddTimer(float delay, Action<object> callback, object arg = null, int? loop = 1, float interval = 0)
    {
        Add(delay, callback, arg, loop ?? 1, interval);
    }

    private void Add(float delay, Delegate callback, object arg, int loop, float interval)
    {
        timers.Add(new Timer { callback = callback, arg = arg, time = Time.time + delay, loop = loop, interval = interval });
    }

    /// <summary>
    /// Cancels every timer whose method has this name.
    /// </summary>
    public void CancelAll(string methodName)
    {
        timers.RemoveAll(t => t.callback.Method.Name == methodName);
    }

    public new void CancelInvoke(string methodName)
    {
        CancelAll(methodName);
    }

    void Update()
    {
        foreach (Timer t in timers.ToArray())
        {
            if (!timers.Contains(t) || Time.time < t.time)
            {
                continue;
            }
            if (t.loop == 1)
            {
                timers.Remove(t);
            }
            else
            {
                if (t.loop > 1) t.loop--;
                t.time += t.interval;
            }
            if (t.callback is Action)
                ((Action)t.callback)();
            else
                ((Action<object>)t.callback)(t.arg);
        }
    }
}
