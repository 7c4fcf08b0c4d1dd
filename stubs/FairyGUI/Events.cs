// Stand-in for FairyGUI (a UI library drawn by the engine): event callbacks and listeners.
using System.Collections.Generic;

namespace FairyGUI
{
    /// <summary>
    /// Callbacks here run in the order they were added, and each call gets a new context;
    /// FairyGUI's EventBridge instead calls all one-argument callbacks before the no-argument ones.
    /// </summary>
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object sender { get; internal set; }
        public object data { get; set; }
        public string type { get; internal set; }
        public bool isDefaultPrevented { get; private set; }
        public void PreventDefault() { isDefaultPrevented = true; }
    }

    public class EventListener
    {
        readonly object owner;
        readonly string type;
        readonly List<System.Delegate> callbacks = new List<System.Delegate>();

        public EventListener(object owner, string type) { this.owner = owner; this.type = type; }

        public bool isEmpty { get { return callbacks.Count == 0; } }
        public void Add(EventCallback0 callback) { if (!callbacks.Contains(callback)) callbacks.Add(callback); }
        public void Add(EventCallback1 callback) { if (!callbacks.Contains(callback)) callbacks.Add(callback); }
        public void Remove(EventCallback0 callback) { callbacks.Remove(callback); }
        public void Remove(EventCallback1 callback) { callbacks.Remove(callback); }
        public void Set(EventCallback0 callback) { callbacks.Clear(); Add(callback); }
        public void Set(EventCallback1 callback) { callbacks.Clear(); Add(callback); }
        public void Clear() { callbacks.Clear(); }

        public bool Call() { return Call(null); }
        public bool Call(object data)
        {
            EventContext context = new EventContext { sender = owner, type = type, data = data };
            foreach (System.Delegate d in callbacks.ToArray())
            {
                if (d is EventCallback0 c0) c0();
                else ((EventCallback1)d)(context);
            }
            return context.isDefaultPrevented;
        }
    }
}
