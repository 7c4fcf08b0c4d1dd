// Stand-in for UnityThreading's UnityThreadHelper (outside code, a working replacement): real
// threads for work off the main thread, and a dispatcher whose queue the engine's frame loop runs
// on the main thread (Engine.OnFrame).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityThreading;

namespace UnityThreading
{
    /// <summary>A unit of work; finished once it has run.</summary>
    public class Task
    {
        readonly Action action;
        readonly ManualResetEventSlim done = new ManualResetEventSlim(false);
        public Exception Exception { get; private set; }
        public bool IsFinished { get { return done.IsSet; } }
        internal Task(Action action) { this.action = action; }
        internal void Run()
        {
            try { action(); }
            catch (Exception e) { Exception = e; Debug.LogException(e); }
            finally { done.Set(); }
        }
        public void Wait() { done.Wait(); }
    }

    /// <summary>Runs dispatched actions on the thread that processes its queue (the main thread for UnityThreadHelper.Dispatcher).</summary>
    public class Dispatcher
    {
        readonly ConcurrentQueue<Task> queue = new ConcurrentQueue<Task>();
        public Task Dispatch(Action action) { Task t = new Task(action); queue.Enqueue(t); return t; }
        public Task Dispatch<T>(Func<T> function) { return Dispatch(() => { function(); }); }
        public int TaskCount { get { return queue.Count; } }
        public void ProcessTasks() { while (queue.TryDequeue(out Task t)) t.Run(); }
        internal void Clear() { while (queue.TryDequeue(out Task t)) { } }
    }

    /// <summary>Runs dispatched actions on worker threads.</summary>
    public class TaskDistributor
    {
        public Task Dispatch(Action action)
        {
            Task t = new Task(action);
            ThreadPool.QueueUserWorkItem(_ => t.Run());
            return t;
        }
    }

    public abstract class ThreadBase : IDisposable
    {
        Thread thread;
        volatile bool stop;
        public bool ShouldStop { get { return stop; } }
        public bool IsAlive { get { return thread != null && thread.IsAlive; } }

        public void Start()
        {
            if (IsAlive) return;
            stop = false;
            thread = new Thread(() => { try { Run(); } catch (ThreadInterruptedException) { } catch (Exception e) { Debug.LogException(e); } }) { IsBackground = true };
            thread.Start();
        }
        protected abstract void Run();
        public void Exit() { stop = true; }
        public void Abort() { stop = true; if (thread != null) thread.Interrupt(); }
        public void AbortWaitForSeconds(float seconds) { Abort(); if (thread != null) thread.Join(TimeSpan.FromSeconds(seconds)); }
        public void Dispose() { Abort(); }
    }

    public class ActionThread : ThreadBase
    {
        readonly Action<ActionThread> action;
        public ActionThread(Action<ActionThread> action) { this.action = action; }
        protected override void Run() { action(this); }
    }

    /// <summary>Steps an enumerator on its thread; a yielded Task is waited for.</summary>
    public class EnumeratableActionThread : ThreadBase
    {
        readonly Func<ThreadBase, IEnumerator> func;
        public EnumeratableActionThread(Func<ThreadBase, IEnumerator> func) { this.func = func; }
        protected override void Run()
        {
            IEnumerator e = func(this);
            while (!ShouldStop && e.MoveNext()) if (e.Current is Task t) t.Wait();
        }
    }
}

public class UnityThreadHelper : MonoBehaviour
{
    static UnityThreadHelper instance;
    static readonly Dispatcher dispatcher = new Dispatcher();
    static readonly TaskDistributor distributor = new TaskDistributor();
    static bool hooked;

    /// <summary>The main thread's dispatcher; the frame loop runs its queue.</summary>
    public static Dispatcher Dispatcher { get { EnsureHelper(); return dispatcher; } }
    public static TaskDistributor TaskDistributor { get { return distributor; } }
    public Dispatcher CurrentDispatcher { get { return dispatcher; } }
    public TaskDistributor CurrentTaskDistributor { get { return distributor; } }

    public static void EnsureHelper()
    {
        if (!hooked) { hooked = true; Engine.OnFrame += dispatcher.ProcessTasks; Engine.OnReset += dispatcher.Clear; }
        if (instance == null) instance = new GameObject("[UnityThreadHelper]").AddComponent<UnityThreadHelper>();
    }

    static T Started<T>(T thread, bool autoStartThread) where T : ThreadBase
    {
        EnsureHelper();
        if (autoStartThread) thread.Start();
        return thread;
    }

    public static ActionThread CreateThread(Action<ActionThread> action) { return CreateThread(action, true); }
    public static ActionThread CreateThread(Action<ActionThread> action, bool autoStartThread) { return Started(new ActionThread(action), autoStartThread); }
    public static ActionThread CreateThread(Action action) { return CreateThread(action, true); }
    public static ActionThread CreateThread(Action action, bool autoStartThread) { return Started(new ActionThread(t => action()), autoStartThread); }
    public static ThreadBase CreateThread(Func<ThreadBase, IEnumerator> action) { return CreateThread(action, true); }
    public static ThreadBase CreateThread(Func<ThreadBase, IEnumerator> action, bool autoStartThread) { return Started(new EnumeratableActionThread(action), autoStartThread); }
    public static ThreadBase CreateThread(Func<IEnumerator> action) { return CreateThread(action, true); }
    public static ThreadBase CreateThread(Func<IEnumerator> action, bool autoStartThread) { return Started(new EnumeratableActionThread(t => action()), autoStartThread); }
}
