// Stand-in for the YunVa IM SDK's C# surface (voice and text chat): the notification listeners,
// the protocol and speech enums, and the MonoSingleton base the SDK object lives on. This is a plain
// in-process stand-in, not the YunVa service.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace YunvaIM
{
    /// <summary>The notifications a listener can be added for.</summary>
    public enum ProtocolEnum
    {
        IM_CHAT_FRIEND_NOTIFY = 1,
        IM_CHANNEL_MESSAGE_NOTIFY = 2,
        IM_CHANNEL_PUSH_MSG_NOTIFY = 3,
        IM_RECORD_VOLUME_NOTIFY = 4,
        IM_NET_STATE_NOTIFY = 5,
        IM_RECONNECTION_NOTIFY = 6,
        IM_CLOUDMSG_LIMIT_NOTIFY = 7
    }

    /// <summary>Language of the speech to recognise.</summary>
    public enum Yvimspeech_language
    {
        im_speech_zn = 1
    }

    /// <summary>Script of the recognised text.</summary>
    public enum yvimspeech_outlanguage
    {
        im_speechout_simplified = 0
    }

    /// <summary>
    /// Listeners for the SDK's notifications. The SDK raises a notification through Invoke on the
    /// main thread; a host or test may raise one the same way.
    /// </summary>
    public static class EventListenerManager
    {
        private static readonly Dictionary<ProtocolEnum, List<Action<object>>> listeners = new Dictionary<ProtocolEnum, List<Action<object>>>();

        public static void AddListener(ProtocolEnum protocol, Action<object> handler)
        {
            if (handler == null)
            {
                return;
            }
            List<Action<object>> list;
            if (!listeners.TryGetValue(protocol, out list))
            {
                list = new List<Action<object>>();
                listeners[protocol] = list;
            }
            list.Add(handler);
        }

        /// <summary>Removes the handler once (the last time it was added); absent handlers are ignored.</summary>
        public static void RemoveListener(ProtocolEnum protocol, Action<object> handler)
        {
            List<Action<object>> list;
            if (handler != null && listeners.TryGetValue(protocol, out list))
            {
                int at = list.LastIndexOf(handler);
                if (at >= 0)
                {
                    list.RemoveAt(at);
                }
            }
        }

        /// <summary>
        /// Hands data to every listener of the protocol, in the order they were added. A listener's
        /// exception reaches the caller of Invoke and the later listeners are not called.
        /// </summary>
        public static void Invoke(ProtocolEnum protocol, object data)
        {
            List<Action<object>> list;
            if (listeners.TryGetValue(protocol, out list))
            {
                foreach (Action<object> handler in list.ToArray())
                {
                    handler(data);
                }
            }
        }
    }

    /// <summary>
    /// A MonoBehaviour of which there is one: instance makes a GameObject named after T with T added
    /// when there is none yet or the last one was destroyed.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
    {
        private static T current;

        public static T instance
        {
            get
            {
                if (current == null)
                {
                    GameObject holder = new GameObject(typeof(T).Name);
                    current = holder.AddComponent<T>();
                }
                return current;
            }
        }
    }
}
