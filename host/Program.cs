// The start: plays the engine's part. It creates the scene's main camera and the start object (AppMain),
// which registers the managers and opens Lua on the given folder; the engine's frame loop then runs
// Main.lua's Main() in the first frame, and the given number of frames in all (default 1).
using System;
using System.IO;
using LuaFramework;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        LuaManager.luaPath = Path.GetFullPath(args.Length > 0 ? args[0] : "host/lua");
        Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        int frames = args.Length > 1 ? int.Parse(args[1]) : 1;
        // The scene: its main camera, with the animation that plays the camera presets' clips, then the start object.
        new GameObject("Main Camera", typeof(Camera), typeof(Animation), typeof(CameraAnimationEventReciver)) { tag = "MainCamera" };
        new GameObject("AppMain").AddComponent<AppMain>();
        Engine.Run(frames);
        return 0;
    }
}
