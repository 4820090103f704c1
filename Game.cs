// The engine's part: builds the levels "Menu" and "1" as the scripts expect them, and plays them from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers two level builders in Engine.Levels and runs a console loop that plays them. Main
/// loads "Menu" and then turns each typed line into mouse messages, held keys or a number of 1/60 s
/// frames. It prints one state line after each command it accepts. The builders only create objects
/// and link their fields, and Engine.Load then calls each script's Start. Print lists each object's
/// text, renderer colour or the player's x and facing, followed by the number of live balls.
/// </summary>
public static class Game
{
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static void Register()
    {
        Engine.Levels["Menu"] = () =>
        {
            Add<Menu>("play").gameObject.AddComponent<Renderer>();
            Add<Quitteur>("quit");
            var s = Add<MeilleurScore>("scores");
            s.txt = Add<Text>("best");
            s.txt2 = Add<Text>("last");
        };
        Engine.Levels["1"] = () =>
        {
            var p = Add<Mouv1>("player");
            p.Player = p.transform;
            p.transform.position = new Vector3(0, -4, 0);
            p.gameObject.AddComponent<Collision>();
            p.gameObject.AddComponent<Collider2D>();
            // The ball is only a template: removing it from Engine.Objects keeps it from updating,
            // falling or being counted, so only the copies that Instantiate makes (each new
            // GameObject joins the list) enter play.
            var b = new GameObject("ball") { tag = "Balle" };
            Engine.Objects.Remove(b);
            b.AddComponent<Collider2D>();
            b.AddComponent<Rigidbody2D>();
            b.AddComponent<Destroy>();
            Add<Apparition>("spawner").balle = b.transform;
            Add<Score>("scorer").txt = Add<Text>("score");
            var r = Add<Mouv_D>("right");
            r.Player = p.transform;
            r.gameObject.AddComponent<Renderer>();
            var l = Add<Mouv_G>("left");
            l.Player = p.transform;
            l.gameObject.AddComponent<Renderer>();
        };
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

    public static void Wait(float seconds)
    {
        // 0.5 s gives 30 frames and 0.4 s gives 24, and the loop stops early once a script quits.
        for (var n = (int)Math.Round(seconds * 60); n-- > 0 && !Engine.quit;) Engine.Frame(1 / 60f);
    }

    static void Print() => Console.WriteLine(Engine.Level + string.Concat(Engine.Objects.Select(g =>
        g.GetComponent<Text>() is Text t ? $" {g.name}={t.text}"
        : g.GetComponent<Renderer>() is Renderer r ? $" {g.name}={r.material.color}"
        : g.GetComponent<Mouv1>() != null ? $" x={g.transform.position.x:0.00} facing={(g.transform.eulerAngles.y == 180 ? "right" : "left")}"
        : "")) + " balls=" + Engine.Objects.Count(g => g.tag == "Balle"));

    public static void Main()
    {
        Register();
        Engine.Load("Menu");
        Print();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var a = w.Length > 1 ? w[1] : "";
            var g = Find(a);
            // Any argument other than D maps to Q, but the key is only used when the argument is D
            // or Q.
            var key = a == "D" ? KeyCode.D : KeyCode.Q;
            switch (w.FirstOrDefault())
            {
                case "press" when g != null: Engine.Send(g, "OnMouseDown"); break;
                case "release" when g != null: Engine.Send(g, "OnMouseUp"); break;
                case "click" when g != null: Engine.Send(g, "OnMouseDown"); Engine.Send(g, "OnMouseUp"); break;
                case "hold" when a is "D" or "Q": Input.held.Add(key); break;
                case "let" when a is "D" or "Q": Input.held.Remove(key); break;
                case "wait" when float.TryParse(a, CultureInfo.InvariantCulture, out var s): Wait(s); break;
                // continue skips Print, so an unknown command, an unknown name or an unparsable
                // number prints only the usage line.
                default: Console.WriteLine("commands: press|release|click NAME, hold|let D|Q, wait SECONDS"); continue;
            }
            Print();
        }
        // This message is only reached when a script has ended the game, not when the input runs
        // out.
        if (Engine.quit) Console.WriteLine("quit: the game has ended");
    }
}
