using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolreLiaLua.Event
{
    public static class GEventType
    {
        public const int GAME_NETPLAYEEVENT = 1001;
        public const int CMD_CHENGZHANJIESHUO_SHOWUI = 1002;
        public const int CMD_GUOJIALONGHUNJIESHUO_SHOWUI = 1003;
    }

    /// <summary>An event of the game with its parameters.</summary>
    public class MEvent
    {
        public int Type;
        public object[] Params = new object[0];

        public MEvent(int type)
        {
            Type = type;
        }
    }

    /// <summary>An event whose parameters are one text of key=value pairs.</summary>
    public class EventParam
    {
        public string Params = string.Empty;
    }

    /// <summary>
    /// Hands each dispatched event to the listeners registered for its type.
    /// </summary>
    public class EventManager
    {
        private readonly Dictionary<int, List<Action<object>>> listeners = new Dictionary<int, List<Action<object>>>();

        public void AddListener(int type, Action<object> listener)
        {
            List<Action<object>> list;
            if (!listeners.TryGetValue(type, out list))
                listeners[type] = list = new List<Action<object>>();
            list.Add(listener);
        }

        /// <summary>Returns false, and says so, when no listener took the event.</summary>
        public bool DispatchEvent(int type, object param)
        {
            List<Action<object>> list;
            if (!listeners.TryGetValue(type, out list) || list.Count == 0)
            {
                Debug.LogWarning("No listener for event " + type);
                return false;
            }
            foreach (Action<object> listener in list.ToArray())
                listener(param);
            return true;
        }
    }
}

namespace SolraViaEngine.GameFramework.Logic
{
    public static class GameEvents
    {
        public const int CMD_PLAY_UPGRADE_NOTICE = 2001;
    }
}
