// Stand-in for the Unity engine's values, input, settings and frame loop: only what the game's
// scripts call, plus the host surface (Engine, Input.held, Application.isQuitting,
// PlayerPrefs.DeleteAll) that example/ and tests/ drive. It draws nothing, plays no sound and
// solves no physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        /// <summary>Two decimals; a value that rounds to zero prints as 0.00, never -0.00.</summary>
        public override string ToString() => $"({x:0.00;-0.00;0.00}, {y:0.00;-0.00;0.00}, {z:0.00;-0.00;0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public enum KeyCode { A, D, S, W }

    public static class Input
    {
        /// <summary>The keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>The device's tilt, set by the host.</summary>
        public static Vector3 acceleration;

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60;
    }

    /// <summary>Kept in PlayerPrefs.txt beside the program, so settings and progress survive a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>Set by Quit; the host stops when it sees it.</summary>
        public static bool isQuitting;

        public static void Quit() => isQuitting = true;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    /// <summary>The host's part of the engine: scene builders by build index, the frame, collisions and triggers.</summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        /// <summary>Start once before a behaviour's first Update, then Update, then the bodies move.</summary>
        public static void Frame()
        {
            var components = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
            var scripts = components.OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (var script in scripts.Where(s => s.started && Runs(s)))
                script.Send("Update");
            foreach (var body in components.OfType<Rigidbody>().Where(b => b && !b.isKinematic))
                body.transform.position += body.velocity * Time.deltaTime;
        }

        static bool Runs(MonoBehaviour script) => script && script.enabled && script.gameObject.activeInHierarchy;

        /// <summary>Each object's scripts get OnCollisionEnter with the other object.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter", new Collision { gameObject = b });
            Send(b, "OnCollisionEnter", new Collision { gameObject = a });
        }

        /// <summary>The trigger's scripts get OnTriggerEnter with the other object's collider.</summary>
        public static void Trigger(GameObject trigger, GameObject other) => Send(trigger, "OnTriggerEnter", other.GetComponent<Collider>());

        static void Send(GameObject target, string message, object argument)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                script.Send(message, argument);
        }
    }
}
