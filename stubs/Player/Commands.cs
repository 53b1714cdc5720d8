// Stands in for the user's hands on the Unity player: the command language of the console player (also used by the tests).
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Commands
{
    readonly bool realtime;
    public Commands(bool realtime = true) { this.realtime = realtime; }

    public void Execute(string line)
    {
        line = line.Trim();
        if (line == "") return;
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        GameObject g;
        switch (cmd)
        {
            case "click":
                if (!(g = Obj(rest))) return;
                Pointer.Enter(g);
                Pointer.Down(g);
                World.Frame();
                Pointer.Up(g);
                Button.Click(g);
                World.Frame();
                break;
            case "type":
                int cut = Enumerable.Range(0, rest.Length + 1).FirstOrDefault(i => (i == rest.Length || rest[i] == ' ') && World.Find(rest.Substring(0, i)), -1);
                if (cut < 0) { Console.WriteLine("no object " + rest); return; }
                var f = World.Find(rest.Substring(0, cut)).GetComponent<InputField>();
                // Writing the text directly fires no callback, since the stub InputField has no
                // onValueChanged event at all; in Unity, setting InputField.text invokes
                // onValueChanged.
                if (f) f.text = cut < rest.Length ? rest.Substring(cut + 1) : "";
                else Console.WriteLine("no InputField " + rest.Substring(0, cut));
                break;
            case "enter": if (g = Obj(rest)) Pointer.Enter(g); break;
            case "exit": if (g = Obj(rest)) Pointer.Exit(g); break;
            case "down": if (g = Obj(rest)) { Pointer.Down(g); World.Frame(); } break;
            case "up": if (g = Obj(rest)) { Pointer.Up(g); World.Frame(); } break;
            case "mouse": Press(rest == "1" ? KeyCode.Mouse1 : KeyCode.Mouse0); break;
            case "key":
                if (Enum.TryParse<KeyCode>(rest, true, out var k)) Press(k); else Console.WriteLine("no key " + rest);
                break;
            case "wait": World.RunFor(double.Parse(rest, CultureInfo.InvariantCulture), realtime); break;
            case "show":
                if (rest != "" && !Obj(rest)) return;
                foreach (var (p, t) in Read(rest)) Console.WriteLine(p + ": " + t);
                break;
            case "scene": Console.WriteLine(World.SceneName); break;
            case "quit": World.Quit(); break;
            default: Console.WriteLine("unknown command: " + cmd); break;
        }
    }

    static GameObject Obj(string path)
    {
        var g = World.Find(path);
        if (!g) Console.WriteLine("no object " + path);
        return g;
    }

    static void Press(KeyCode k)
    {
        Input.Press(k);
        World.Frame();
        Input.Release(k);
        World.Frame();
    }

    // Every active Text and InputField under path (everything when empty), in hierarchy order: (path, text).
    public static (string path, string text)[] Read(string path)
    {
        var start = path == "" ? World.roots.ToArray() : new[] { World.Find(path) };
        return start.All(x => x != null) ? start.SelectMany(Walk).ToArray() : Array.Empty<(string, string)>();
    }

    static System.Collections.Generic.IEnumerable<(string, string)> Walk(GameObject g)
    {
        if (!g.activeInHierarchy) yield break;
        foreach (var c in g.comps)
            if (c is Text t && t.enabled) yield return (World.PathOf(g), t.text);
            else if (c is InputField f && f.enabled) yield return (World.PathOf(g), f.text);
            else if (c is TMPro.TMP_Text m && m.enabled) yield return (World.PathOf(g), m.text);
        foreach (var k in g.tr.kids.ToArray())
            foreach (var l in Walk(k.go)) yield return l;
    }
}
