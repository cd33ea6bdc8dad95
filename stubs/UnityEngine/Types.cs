// Stand-in for the Unity engine's value types and services: vectors, colors, sprites, colliders,
// audio, time, random numbers, PlayerPrefs (kept in a file), Resources (prefab data files or blank
// placeholders), WWW (a real HTTP GET) and logging.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// None
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return a + (b - a) * t;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public class Sprite : Object { }

    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This does nothing in this stub. Unity's AudioSource.Play starts the source's clip.
        /// </summary>
        public void Play() { }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The value is dropped here. Unity stores it as an animator parameter that its transitions
        /// read.
        /// </summary>
        public void SetBool(string name, bool value) { }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
    }

    /// <summary>Overlaps other colliders as an axis-aligned box around its object's world position.</summary>
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Any collider that is not a BoxCollider2D overlaps here as a fixed 100 by 100 box,
        /// whatever its shape. Unity measures the collider's own shape.
        /// </summary>
        internal virtual Vector2 Size { get { return new Vector2(100, 100); } }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < Size.x + other.Size.x && Math.Abs(a.y - b.y) * 2 < Size.y + other.Size.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(100, 100);
        internal override Vector2 Size { get { return size; } }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real HTTP GET through the http_proxy setting, read at each request. A yielded WWW waits for it.</summary>
    public class WWW
    {
        readonly System.Threading.Tasks.Task<string> request;
        string result;
        bool finished;
        public string error;

        public WWW(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            var handler = new HttpClientHandler();
            if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new System.Net.WebProxy(proxy);
            var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            request = client.GetStringAsync(url);
        }

        public string text { get { Finish(); return result; } }

        internal void Finish()
        {
            if (finished) return;
            finished = true;
            try { result = request.GetAwaiter().GetResult(); }
            catch (Exception ex)
            {
                result = "";
                error = ex.Message;
                Debug.Log("WWW error: " + error);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }

    public enum SystemLanguage { Chinese, English, Unknown }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only English and Chinese are told apart here, and every other language gives
                // Unknown. Unity's SystemLanguage names many more languages.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "zh": return SystemLanguage.Chinese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class RectTransformUtility
    {
        /// <summary>Screen and world coordinates are the same here.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = screenPoint;
            return true;
        }
    }

    /// <summary>Kept in a JSON file: UNITY_PLAYERPREFS names it, else PlayerPrefs.json here.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.json"; }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }

        static void Set(string key, object value)
        {
            // Each Set here writes the whole file at once. Unity keeps changes in memory until
            // PlayerPrefs.Save or a normal quit.
            Values[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        static T Get<T>(string key, T defaultValue, JsonValueKind kind, Func<JsonElement, T> read)
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == kind ? read(v) : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue, JsonValueKind.Number, v => v.TryGetInt32(out var i) ? i : defaultValue);
        }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Get(key, defaultValue, JsonValueKind.Number, v => v.GetSingle());
        }
        public static void SetFloat(string key, float value) { Set(key, value + 0.0); }
        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue, JsonValueKind.String, v => v.GetString());
        }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, JsonElement>();
            File.WriteAllText(FilePath, "{}");
        }

        internal static IEnumerable<string> Keys { get { return Values.Keys.ToList(); } }
    }

    /// <summary>
    /// A GameObject comes from Resources/PATH.json beside the program where it exists, else it is a
    /// blank placeholder; any other asset is a blank placeholder. Both are named after the path's
    /// last part; the same path gives the same asset.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            if (assets.TryGetValue((path, type), out var asset)) return asset;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // A path with nothing behind it still gives an object here. Unity's Resources.Load
            // returns null in that case.
            if (type == typeof(GameObject))
                asset = Engine.Prefab(() => File.Exists(file)
                    ? Build(JsonDocument.Parse(File.ReadAllText(file)).RootElement, name)
                    : new GameObject(name));
            else
            {
                asset = (Object)Activator.CreateInstance(type);
                asset.name = name;
            }
            return assets[(path, type)] = asset;
        }

        // {"tag", "components": [type names], "disabled": [type names], "onClick": "Type.Method",
        //  "active": false, "children": [{"name", ...}]}
        static GameObject Build(JsonElement data, string name)
        {
            var g = new GameObject(data.TryGetProperty("name", out var n) ? n.GetString() : name);
            if (data.TryGetProperty("tag", out var tag)) g.tag = tag.GetString();
            if (data.TryGetProperty("active", out var active)) g.activeSelf = active.GetBoolean();
            var disabled = data.TryGetProperty("disabled", out var d) ? d.EnumerateArray().Select(e => e.GetString()).ToList() : new List<string>();
            if (data.TryGetProperty("components", out var components))
                foreach (var c in components.EnumerateArray())
                {
                    var component = g.AddComponent(ComponentType(c.GetString()));
                    if (component is Behaviour b && disabled.Contains(c.GetString())) b.enabled = false;
                }
            if (data.TryGetProperty("onClick", out var onClick))
            {
                var parts = onClick.GetString().Split('.');
                var target = g.components.First(c => c.GetType().Name == parts[0]);
                g.GetComponent<UI.Button>().onClick.AddPersistentListener(target, parts[1]);
            }
            if (data.TryGetProperty("children", out var children))
                foreach (var child in children.EnumerateArray())
                    Build(child, "child").transform.SetParent(g.transform, false);
            return g;
        }

        static Type ComponentType(string name)
        {
            try { System.Reflection.Assembly.Load("Game"); } catch (IOException) { }
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }
    }
}
