// Plain stand-in for the Unity engine: only the members the game's scripts call, and the little
// engine work its jobs need (frames, falling, triggers, levels, saved prefs). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        var g = new GameObject(original.gameObject.name) { tag = original.gameObject.tag };
        g.parts = original.gameObject.parts.Select(c => c.Copy(g)).ToList();
        g.transform = g.GetComponent<Transform>();
        g.transform.position = position;
        return g.GetComponent<T>();
    }
    public static void Destroy(GameObject obj, float t) => obj.dieAt = Engine.now + t;
}

public class GameObject : Object
{
    public string name, tag = "";
    public Transform transform;
    internal List<Component> parts = new();
    internal float dieAt = float.MaxValue;
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.Objects.Add(this);
    }
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        parts.Add(c);
        return c;
    }
    public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Copy(GameObject g)
    {
        var c = (Component)MemberwiseClone();
        c.gameObject = g;
        return c;
    }
}

public class MonoBehaviour : Component { internal bool started; }
public class Transform : Component { public Vector3 position, eulerAngles; }
public class Collider2D : Component { internal HashSet<Collider2D> touching = new(); }
public class Rigidbody2D : Component { internal float fall; }
public class Renderer : Component { public Material material = new(); }
public class Material { public Color color; }
public record Color(string name)
{
    public static readonly Color white = new("white"), red = new("red");
    public override string ToString() => name;
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public struct Vector2
{
    public float x, y;
    public static Vector2 right => new() { x = 1 };
    public static Vector2 operator *(Vector2 a, float f) => new() { x = a.x * f, y = a.y * f };
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Quaternion { public static Quaternion identity; }
public enum KeyCode { D, Q }
public static class Time { public static float deltaTime; }
public static class Input
{
    public static HashSet<KeyCode> held = new();
    public static bool GetKey(KeyCode k) => held.Contains(k);
}

public static class Random
{
    static readonly System.Random r = new();
    public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
    public static int Range(int min, int max) => r.Next(min, max);
}

public static class PlayerPrefs
{
    public static string path = "PlayerPrefs.txt";
    static Dictionary<string, int> Read() => File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
    public static int GetInt(string key) => Read().GetValueOrDefault(key);
    public static void SetInt(string key, int value)
    {
        var d = Read();
        d[key] = value;
        File.WriteAllLines(path, d.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    /// <summary>
    /// Loads the level at once, clearing and rebuilding Engine.Objects in the middle of the
    /// caller's frame. In Unity, a level load completes on the next frame.
    /// </summary>
    public static void LoadLevel(string name) => Engine.Load(name);
    public static void Quit() => Engine.quit = true;
}

// The engine's loop: levels built by the registered builders, frames, messages and triggers.
public static class Engine
{
    public static List<GameObject> Objects = new();
    public static Dictionary<string, Action> Levels = new();
    public static string Level;
    public static bool quit;
    internal static float now;

    public static void Load(string name)
    {
        Objects.Clear();
        Level = name;
        Levels[name]();
        Wake();
    }

    static IEnumerable<GameObject> Live() => Objects.ToArray().Where(Objects.Contains);

    static void Wake()
    {
        foreach (var m in Live().SelectMany(g => g.parts).OfType<MonoBehaviour>().Where(m => !m.started))
        {
            m.started = true;
            Call(m, "Start");
        }
    }

    public static void Send(GameObject g, string message, params object[] args)
    {
        foreach (var m in g.parts.OfType<MonoBehaviour>()) Call(m, message, args);
    }

    static void Call(MonoBehaviour m, string message, params object[] args) =>
        m.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(m, args);

    public static void Frame(float dt)
    {
        Time.deltaTime = dt;
        now += dt;
        Wake();
        foreach (var g in Live())
            foreach (var m in g.parts.OfType<MonoBehaviour>()) Call(m, "Update");
        foreach (var g in Live())
        {
            if (g.GetComponent<Rigidbody2D>() is not Rigidbody2D b) continue;
            b.fall += 9.81f * dt;
            g.transform.position -= new Vector3(0, b.fall * dt, 0);
            if (g.GetComponent<Collider2D>() is not Collider2D c) continue;
            foreach (var o in Live().Where(o => o != g))
            {
                if (o.GetComponent<Collider2D>() is not Collider2D d) continue;
                Vector3 p = o.transform.position - g.transform.position;
                // Any two objects with a Collider2D closer than 1 unit both get OnTriggerEnter2D,
                // once per new contact, and only while the first of them has a Rigidbody2D. There
                // is no shape and no isTrigger flag here, unlike Unity, which sends trigger
                // messages only when a collider is marked as a trigger.
                if (p.x * p.x + p.y * p.y >= 1) c.touching.Remove(d);
                else if (c.touching.Add(d))
                {
                    Send(o, "OnTriggerEnter2D", c);
                    Send(g, "OnTriggerEnter2D", d);
                }
            }
        }
        Objects.RemoveAll(g => g.dieAt <= now);
    }
}
