// Stand-in for FairyGUI (a UI library drawn by the engine): its timers, ticked once a frame by the
// engine's frame loop (Engine.OnFrame). A repeat of 0 or less runs until removed.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// Timers here advance only from Engine.OnFrame, and Engine.OnReset drops every timer and the
    /// coroutine runner, which has no counterpart in FairyGUI.
    /// </summary>
    public delegate void TimerCallback(object param);

    public class Timers
    {
        class Item { public float interval, elapsed; public int repeat; public object param; }

        static Timers _inst;
        readonly Dictionary<TimerCallback, Item> items = new Dictionary<TimerCallback, Item>();
        TimersEngine runner;

        public static Timers inst
        {
            get
            {
                if (_inst == null) { _inst = new Timers(); Engine.OnFrame += _inst.Update; Engine.OnReset += () => { _inst.items.Clear(); _inst.runner = null; }; }
                return _inst;
            }
        }

        public void Add(float interval, int repeat, TimerCallback callback) { Add(interval, repeat, callback, null); }
        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
        {
            items[callback] = new Item { interval = interval, repeat = repeat, param = callbackParam };
        }
        public void CallLater(TimerCallback callback) { Add(0.001f, 1, callback); }
        public void AddUpdate(TimerCallback callback) { Add(0, 0, callback); }
        public void AddUpdate(TimerCallback callback, object callbackParam) { Add(0, 0, callback, callbackParam); }
        public bool Exists(TimerCallback callback) { return items.ContainsKey(callback); }
        public void Remove(TimerCallback callback) { items.Remove(callback); }

        public void StartCoroutine(IEnumerator routine)
        {
            // FairyGUI hides its runner object in the hierarchy and keeps it across scene loads
            // with DontDestroyOnLoad; this one is a plain scene object.
            if (runner == null) runner = new GameObject("[FairyGUI.Timers]").AddComponent<TimersEngine>();
            runner.StartCoroutine(routine);
        }

        void Update()
        {
            foreach (KeyValuePair<TimerCallback, Item> pair in new List<KeyValuePair<TimerCallback, Item>>(items))
            {
                Item t = pair.Value;
                if (!items.TryGetValue(pair.Key, out Item current) || current != t) continue;
                t.elapsed += Time.deltaTime;
                if (t.elapsed < t.interval) continue;
                t.elapsed = 0;
                if (t.repeat > 0 && --t.repeat == 0) items.Remove(pair.Key);
                pair.Key(t.param);
            }
        }

        class TimersEngine : MonoBehaviour { }
    }
}
