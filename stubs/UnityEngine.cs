// Stand-in for the Unity engine: the members the scripts call, and Engine.Frame, with which a host runs a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        public static float time;
        internal static readonly List<MonoBehaviour> components = new();
        static readonly List<MonoBehaviour> started = new();
        static readonly List<(IEnumerator routine, Func<bool> ready)> routines = new();

        // Unloads the scene with its coroutines.
        public static void Clear()
        {
            components.Clear();
            started.Clear();
            routines.Clear();
        }

        // Runs one frame; true while a coroutine waits.
        public static bool Frame(float seconds)
        {
            time += seconds;
            foreach (var c in components.Except(started).ToList())
            {
                started.Add(c);
                c.Call("Start");
            }
            components.ForEach(c => c.Call("Update"));
            foreach (var r in routines.Where(r => r.ready()).ToList())
            {
                routines.Remove(r);
                Resume(r.routine);
            }
            return routines.Count > 0;
        }

        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float at = time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add((routine, routine.Current is WWW www ? () => www.isDone : () => time >= at));
        }
    }

    public class Object
    {
        public static T FindObjectOfType<T>() where T : Object => Engine.components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Object
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class GameObject(string name) : Object
    {
        public string name = name;
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// SetActive only sets the flag here: components are not tied to a GameObject, so they keep
        /// getting Update and are still found by FindObjectOfType, unlike Unity, which stops both
        /// for inactive objects.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T();
            Engine.components.Add(component);
            component.Call("Awake");
            return component;
        }
    }

    public class WaitForSeconds(float seconds)
    {
        internal readonly float seconds = seconds;
    }

    public class WWW(string url) : IDisposable
    {
        static readonly HttpClient client = new();
        readonly Task<HttpResponseMessage> response = client.GetAsync(url);

        public bool isDone => response.IsCompleted;
        public string error => !response.IsCompletedSuccessfully ? response.Exception?.InnerException?.Message ?? "timed out"
            : response.Result.IsSuccessStatusCode ? null : (int)response.Result.StatusCode + " " + response.Result.ReasonPhrase;
        public string data => response.Result.Content.ReadAsStringAsync().Result;

        public void Dispose() { if (response.IsCompletedSuccessfully) response.Result.Dispose(); }
    }

    // Kept in PlayerPrefs.json beside the program.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

        static Dictionary<string, string> All() =>
            File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();

        public static string GetString(string key) => All().GetValueOrDefault(key, "");
        /// <summary>
        /// All keys share one string store, so GetInt parses values written by SetString; Unity
        /// keeps int and string entries apart and returns the default for a key of the other type.
        /// </summary>
        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void DeleteAll() => File.Delete(file);

        public static void SetString(string key, string value)
        {
            var all = All();
            all[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(all));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Fixed here; in Unity this comes from the build's player settings.
        /// </summary>
        public static string bundleIdentifier = "com.Company.ProductName";
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.Advertisements { }
