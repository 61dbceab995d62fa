using System.Collections.Generic;

/// <summary>
/// Hands an event, by name, to every listener registered under that name; socket replies come
/// here under their MainID as a string.
/// </summary>
public class EventMgr : Singleton<EventMgr>
{
    private readonly Dictionary<string, List<IEventListener>> listeners = new Dictionary<string, List<IEventListener>>();

    public void AddListener(IEventListener listener, string eventName)
    {
        List<IEventListener> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            listeners[eventName] = list = new List<IEventListener>();
        }
        if (!list.Contains(listener))
        {
            list.Add(listener);
        }
    }

    public void RemoveListener(IEventListener listener, string eventName)
    {
        List<IEventListener> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            list.Remove(listener);
        }
    }

    public void SendEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        List<IEventListener> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            return;
        }
        // A listener may add or remove listeners while it handles the event.
        foreach (IEventListener listener in list.ToArray())
        {
            listener.HandleEvent(eventName, eventData1, eventData2, eventData3);
        }
    }
}
