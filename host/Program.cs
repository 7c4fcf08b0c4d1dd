// The start: plays the engine's part. It points the application folders at the working directory,
// creates the world and runs the engine's frame loop for the given number of frames.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 1 ? int.Parse(args[1]) : 1;
        Engine.Run(frames);
        Console.WriteLine("frames run: " + Engine.frameCount);
        return 0;
    }
}
