using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Runs the events it is given one at a time, in the order added, on its own background
    /// thread; each ends by handing a NotiData of its key and parameters to its callback.
    /// </summary>
    public class ThreadManager : Manager
    {
        private readonly Queue<KeyValuePair<ThreadEvent, Action<NotiData>>> events = new Queue<KeyValuePair<ThreadEvent, Action<NotiData>>>();
        private Thread thread;

        void Awake()
        {
            thread = new Thread(OnUpdate);
            thread.IsBackground = true;
            thread.Start();
        }

        public void AddEvent(ThreadEvent ev, Action<NotiData> func)
        {
            lock (events)
            {
                events.Enqueue(new KeyValuePair<ThreadEvent, Action<NotiData>>(ev, func));
                Monitor.Pulse(events);
            }
        }

        void OnUpdate()
        {
            while (true)
            {
                KeyValuePair<ThreadEvent, Action<NotiData>> e;
                lock (events)
                {
                    while (events.Count == 0)
                        Monitor.Wait(events);
                    e = events.Dequeue();
                }
                try
                {
                    e.Value(new NotiData(e.Key.Key, e.Key.evParams));
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
            }
        }
    }
}
