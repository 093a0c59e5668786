/*
 * An in-process publish/subscribe hub keyed by topic string. Subscribers register callbacks that
 * receive the data and extra objects passed to Send. Send runs the callbacks synchronously on the
 * caller's thread, in the order they subscribed.
 */
using System;
using System.Collections.Generic;

namespace EPOS.Common.EventsManager
{
    /// <summary>
    /// 消息总线：按主题发送，订阅者按主题接收(data, extra)
    /// </summary>
    public static class MsgEvent
    {
        private static readonly object _lock = new object();

        private static readonly Dictionary<string, List<Action<object, object>>> _handlers = new Dictionary<string, List<Action<object, object>>>();

        public static void Subscribe(string topic, Action<object, object> handler)
        {
            lock (_lock)
            {
                List<Action<object, object>> list;
                if (!_handlers.TryGetValue(topic, out list))
                {
                    list = new List<Action<object, object>>();
                    _handlers[topic] = list;
                }
                list.Add(handler);
            }
        }

        public static void Unsubscribe(string topic, Action<object, object> handler)
        {
            lock (_lock)
            {
                List<Action<object, object>> list;
                if (_handlers.TryGetValue(topic, out list))
                {
                    // Removes only the first matching registration, so a handler subscribed twice
                    // remains once. A topic whose list becomes empty stays in the map.
                    list.Remove(handler);
                }
            }
        }

        public static void Send(string topic, object data, object extra)
        {
            Action<object, object>[] handlers;
            lock (_lock)
            {
                List<Action<object, object>> list;
                if (!_handlers.TryGetValue(topic, out list))
                {
                    return;
                }
                // Taking a snapshot lets handlers subscribe or unsubscribe during Send without
                // affecting this loop, and lets the handlers run outside the lock.
                handlers = list.ToArray();
            }
            foreach (var handler in handlers)
            {
                // An exception from a handler stops the remaining handlers and propagates to the
                // sender.
                handler(data, extra);
            }
        }
    }
}
