using System;
using System.Threading;
using UnityEngine;

/// <summary>Runs the engine's frames until a condition holds (network and threads need real time too).</summary>
public static class Frames
{
    public static void Until(Func<bool> done, int maxFrames = 5000)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(1);
        }
        if (!done()) throw new TimeoutException("condition not reached in " + maxFrames + " frames");
    }
}
