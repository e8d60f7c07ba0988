using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each game event to every listener. It belongs to the scene, so the listeners leave with
/// the scene that they are in.
/// </summary>
public class EventManager : MonoBehaviour
{
    private static EventManager m_instance = null;

    public static EventManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameObject("EventManager").AddComponent<EventManager>();
            }
            return m_instance;
        }
    }

    private List<Action<GameEvent>> m_listeners = new List<Action<GameEvent>>();

    public void AddListener(Action<GameEvent> _listener)
    {
        m_listeners.Add(_listener);
    }

    public void SendEvent(GameEvent _event)
    {
        foreach (Action<GameEvent> listener in m_listeners.ToArray())
        {
            listener(_event);
        }
    }
}
