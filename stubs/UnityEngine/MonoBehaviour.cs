// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with coroutines and Invoke, and the
// frame loop that the host drives (Engine.Step): Start, FixedUpdate, Update, coroutines, Invokes,
// LateUpdate, end-of-frame coroutines, then time advances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal virtual bool Waiting { get { return false; } }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly float _until;
        /// <summary>
        /// The end time is fixed here when the object is built, so an instance reused by a later
        /// yield does not wait again; in Unity the wait starts each time a coroutine yields it.
        /// </summary>
        public WaitForSeconds(float seconds) { _until = Time.time + seconds; }
        internal override bool Waiting { get { return Time.time < _until - 1e-6f; } }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// In this stub this only skips to the next coroutine pass after Update. Unity resumes it after
    /// the next FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _p;
        public WaitUntil(Func<bool> predicate) { _p = predicate; }
        public override bool keepWaiting { get { return !_p(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _p;
        public WaitWhile(Func<bool> predicate) { _p = predicate; }
        public override bool keepWaiting { get { return _p(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal object waitFor;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; this.methodName = methodName; stack.Push(routine);
        }
        internal override bool Waiting { get { return !done; } }

        /// <summary>Runs the routine until it yields something to wait on; false when it has finished.</summary>
        internal bool Advance(bool endOfFrame)
        {
            if (done) return false;
            if (waitFor is WaitForEndOfFrame && !endOfFrame) return true;
            if (waitFor is YieldInstruction y && y.Waiting) return true;
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                // An exception is logged and ends this coroutine; the frame goes on.
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return false; }
                if (done) return false;
                if (!more) { stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(top is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitFor = cur;
                return true;
            }
            done = true;
            return false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Engine.Timer> invokes = new List<Engine.Timer>();
        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            // A name with no matching method throws a NullReferenceException here. Unity logs that
            // the coroutine couldn't be started.
            IEnumerator e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
            return Run(e, methodName);
        }
        Coroutine Run(IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!isActiveAndEnabled && gameObject != null && !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, name);
            coroutines.Add(c);
            // A coroutine started before the coroutine pass of Step, such as one started from
            // Update, is advanced again later in the same frame. In Unity, a coroutine that yields
            // null resumes in the next frame.
            if (!c.Advance(false)) coroutines.Remove(c);
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.stack.Contains(routine)) StopCoroutine(c);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) StopCoroutine(c);
        }
        public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) StopCoroutine(c); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
            invokes.Add(new Engine.Timer { name = methodName, due = Time.time + time, rate = repeatRate, action = () => m.Invoke(this, null) });
        }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(t => t.name == methodName); }
        public bool IsInvoking() { return invokes.Count > 0; }
        public bool IsInvoking(string methodName) { return invokes.Exists(t => t.name == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>
    /// The engine's frame loop. The host (or a test) calls Step once a frame; nothing runs by itself.
    /// </summary>
    public static class Engine
    {
        internal class Timer { public string name; public float due; public float rate; public Action action; }

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<Timer> later = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Called once a frame after Update (FairyGUI's Timers, DOTween, gestures hook in here).</summary>
        public static event Action OnFrame;
        /// <summary>Called once a frame after LateUpdate (queues that the engine drains at the end of the frame).</summary>
        public static event Action OnEndOfFrame;
        public static int frameCount { get; private set; }
        public static float deltaTime = 1f / 60f;

        internal static void Register(GameObject g) { lock (live) live.Add(g); }
        internal static void Unregister(GameObject g) { lock (live) live.Remove(g); }
        internal static List<GameObject> Live() { lock (live) return new List<GameObject>(live); }
        internal static void Later(float t, Action a) { later.Add(new Timer { due = Time.time + t, rate = -1f, action = a }); }

        /// <summary>The method of that name whose one parameter takes the value (or that takes none), as SendMessage picks it.</summary>
        internal static MethodInfo FindMethod(Type t, string name, object value)
        {
            for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                foreach (MethodInfo c in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (c.Name != name || c.IsAbstract) continue;
                    ParameterInfo[] ps = c.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))) return c;
                }
            return null;
        }

        internal static MethodInfo FindMethod(Type t, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
                for (Type b = t; b != null && m == null && b != typeof(MonoBehaviour); b = b.BaseType)
                    foreach (MethodInfo c in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (c.Name == name && c.GetParameters().Length <= 1 && !c.IsAbstract) { m = c; break; }
                methods[(t, name)] = m;
                return m;
            }
        }

        /// <summary>Sends an engine message (Awake, Update, ...) to a behaviour if its class has that method.</summary>
        internal static void Message(Component c, string name, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(c, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>Every live behaviour that is enabled in an active object.</summary>
        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> r = new List<MonoBehaviour>();
            foreach (GameObject g in Live())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabledField && !mb.destroyed) r.Add(mb);
            return r;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            List<MonoBehaviour> run = Running();
            foreach (MonoBehaviour b in run)
                if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Message(b, "Start"); }
            // FixedUpdate runs exactly once per Step here. Unity runs it zero or more times a
            // frame to keep to its fixed timestep.
            foreach (MonoBehaviour b in Running()) if (b.started) Message(b, "FixedUpdate");
            MouseEvents();
            foreach (MonoBehaviour b in Running()) if (b.started) Message(b, "Update");
            foreach (GameObject g in Live())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && !(c is MonoBehaviour) && b.enabledField && !b.destroyed) b.EngineUpdate();
            OnFrame?.Invoke();
            foreach (GameObject g in Live())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed)
                    {
                        foreach (Coroutine co in mb.coroutines.ToArray()) if (!co.Advance(false)) mb.coroutines.Remove(co);
                        foreach (Timer t in mb.invokes.ToArray())
                            if (t.due <= Time.time + 1e-6f && mb.isActiveAndEnabled)
                            {
                                if (t.rate < 0f) mb.invokes.Remove(t); else t.due += Mathf.Max(t.rate, 1e-5f);
                                try { t.action(); } catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                            }
                    }
            foreach (Timer t in later.ToArray()) if (t.due <= Time.time + 1e-6f) { later.Remove(t); try { t.action(); } catch (Exception e) { Debug.LogException(e); } }
            foreach (MonoBehaviour b in Running()) if (b.started) Message(b, "LateUpdate");
            // OnGUI gets one call per frame here. Unity calls it once for each GUI event, several
            // times a frame.
            foreach (MonoBehaviour b in Running()) if (b.started) Message(b, "OnGUI");
            foreach (GameObject g in Live())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed)
                        foreach (Coroutine co in mb.coroutines.ToArray())
                            if (co.waitFor is WaitForEndOfFrame && !co.Advance(true)) mb.coroutines.Remove(co);
            OnEndOfFrame?.Invoke();
            frameCount++;
            // Time moves on by deltaTime on every Step, however long the frame took. Unity
            // measures the real frame time.
            Time.Advance(deltaTime);
        }

        static GameObject mouseTarget;

        /// <summary>OnMouseDown, OnMouseDrag and OnMouseUp for the object whose collider is under the mouse (through Camera.main).</summary>
        static void MouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                mouseTarget = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
                if (mouseTarget != null) mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            }
            else if (mouseTarget != null && Input.GetMouseButton(0)) mouseTarget.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
            if (mouseTarget != null && Input.GetMouseButtonUp(0))
            {
                mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                mouseTarget = null;
            }
        }

        /// <summary>Runs the frames paced to real time, one each deltaTime, as the engine's player loop does.</summary>
        public static void Run(int frames)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < frames; i++)
            {
                Step();
                int wait = (int)((i + 1) * deltaTime * 1000 - clock.ElapsedMilliseconds);
                if (wait > 0) System.Threading.Thread.Sleep(wait);
            }
        }

        /// <summary>Called by Reset, so that the libraries hooked to the frame drop what they hold.</summary>
        public static event Action OnReset;

        /// <summary>Destroys every object and empties the libraries' queues: a fresh world (tests start from here).</summary>
        public static void Reset()
        {
            foreach (GameObject g in Live()) if (g.transform.parent == null) Object.DestroyImmediate(g);
            lock (live) live.Clear();
            later.Clear();
            mouseTarget = null;
            OnReset?.Invoke();
            Input.Reset();
        }
    }
}
