/*
 * Works as a one-shot watchdog. Start launches a worker thread that polls the clock until the
 * interval in seconds has passed, then dispatches a "disconnect" call on the named Lua module to
 * the main thread. Stop clears the shared flag and disposes the thread, so the call does not fire
 * if Stop comes first. Calling Start again disposes the previous thread and restarts the timer.
 */
using System;
using UnityEngine;
using UnityThreading;

public class BackgroundWatch
{
    private float _interval;

    private bool _isContinue;

    private ActionThread _thread;

    public void Start(string module, float interval)
    {
        if (_thread != null)
        {
            _thread.Dispose();
        }
        _interval = interval;
        _isContinue = true;
        _thread = UnityThreadHelper.CreateThread(() =>
        {
            var start = DateTime.Now;
            // Busy-polls with no sleep, exiting when Stop clears the flag or when the interval
            // elapses.
            while (_isContinue)
            {
                if ((DateTime.Now - start).TotalSeconds > _interval)
                {
                    // Runs on the main thread and fires at most once per Start.
                    UnityThreadHelper.Dispatcher.Dispatch(() => LuaFramework.Util.CallMethod(module, "disconnect"));
                    break;
                }
            }
        });
    }

    public void Stop()
    {
        _isContinue = false;
        if (_thread != null)
        {
            _thread.Dispose();
            _thread = null;
        }
    }
}
