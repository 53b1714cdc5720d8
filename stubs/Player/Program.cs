// Stands in for the Unity player: starts at the first scene (or the one named), runs frames in real time, reads commands from stdin.
using System;
using System.Collections.Concurrent;
using System.Threading;
using StandIn;

static class Program
{
    static int Main(string[] args)
    {
        World.Reset();
        World.LoadFirstScene(args.Length > 0 ? args[0] : "Loader");
        var lines = new ConcurrentQueue<string>();
        bool eof = false;
        new Thread(() =>
        {
            for (string l; (l = Console.ReadLine()) != null;) lines.Enqueue(l);
            Volatile.Write(ref eof, true);
        }) { IsBackground = true }.Start();
        var commands = new Commands();
        while (!World.QuitRequested)
        {
            bool end = Volatile.Read(ref eof);
            while (!World.QuitRequested && lines.TryDequeue(out var line)) commands.Execute(line);
            if (end && lines.IsEmpty) { if (!World.QuitRequested) World.Quit(); break; }
            World.RunFor(World.Step, true);
        }
        Console.Out.Flush();
        Environment.Exit(0);
        return 0;
    }
}
