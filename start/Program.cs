// The start example: does what the engine does to start the game. It creates the "StartUp"
// object, adds StartUp, runs the engine stand-in's frames, then destroys the object.
using System;
using UnityEngine;

static class Program
{
    // The frame count is the first argument; without one the frames run until Ctrl+C.
    static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : -1;
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            EngineLoop.Stop();
        };

        GameObject root = new GameObject("StartUp");
        root.AddComponent<StartUp>();
        EngineLoop.Run(frames);
        UnityEngine.Object.DestroyImmediate(root);
        return 0;
    }
}
