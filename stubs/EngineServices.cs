// Stand-in for the Unity engine: Application, PlayerPrefs, Resources, assets, audio, WWW, JsonUtility and logging.
// Settings: GAME_DATA (persistentDataPath), GAME_LANGUAGE (systemLanguage), GAME_SCENES (scene folder), GAME_PLATFORM (platform).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static RuntimePlatform platform
        {
            get
            {
                RuntimePlatform p;
                // An unset or unrecognised GAME_PLATFORM gives Android in this stub, unlike Unity,
                // which reports the platform the game actually runs on.
                return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out p) ? p : RuntimePlatform.Android;
            }
        }
        /// <summary>
        /// Always reports a local network connection in this stub, unlike Unity, which reports the
        /// device's real reachability, including NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage l;
                // The language comes from GAME_LANGUAGE and falls back to English, unlike Unity,
                // which reads the operating system's language.
                return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out l) ? l : SystemLanguage.English;
            }
        }
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// Only prints the address in this stub, unlike Unity, which hands the URL to the system to
        /// open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>The scene is swapped at the end of the current frame.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            Host.pendingScene = name;
            return Host.pendingOp = new AsyncOperation();
        }
    }

    /// <summary>Keys with int, float or string values, written to a file under persistentDataPath on every change.</summary>
    public static class PlayerPrefs
    {
        internal static string loadedFrom;
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                string path = FilePath;
                if (loadedFrom != path)
                {
                    loadedFrom = path;
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }
        static void Set(string key, object v)
        {
            Values[key] = JsonSerializer.SerializeToElement(new object[] { v is string ? "s" : v is float ? "f" : "i", v });
            // Writes the whole file on every set, unlike Unity, which keeps changes in memory
            // until PlayerPrefs.Save is called or the application quits.
            Save();
        }
        static bool TryGet(string key, string kind, out JsonElement v)
        {
            v = default(JsonElement);
            JsonElement e;
            if (!Values.TryGetValue(key, out e) || e[0].GetString() != kind) return false;
            v = e[1];
            return true;
        }
        static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { JsonElement v; return TryGet(key, "i", out v) ? v.GetInt32() : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { JsonElement v; return TryGet(key, "f", out v) ? v.GetSingle() : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { JsonElement v; return TryGet(key, "s", out v) ? v.GetString() : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>A blank texture: there is no art.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    public class Material : Object { }
    public class AudioClip : Object { }

    /// <summary>Plays nothing: it reports what it would play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound is played. isPlaying stays true after Play, unlike Unity, where it turns false
        /// once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; Console.WriteLine("[audio] play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : "")); }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>Text files become TextAssets, view files GameObjects; art and sound are blank placeholders.</summary>
        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            Object o;
            if (cache.TryGetValue(key, out o)) return o;
            string file = Path.Combine(Root, path);
            string last = Path.GetFileName(path);
            // Sprites, audio clips and textures come back as blank placeholders even when no such
            // asset exists, unlike Unity, which returns null for a path it cannot find.
            if (type == typeof(Sprite)) o = new Sprite { name = last, texture = new Texture2D(100, 100) { name = last }, rect = new Rect(0, 0, 100, 100) };
            else if (type == typeof(AudioClip)) o = new AudioClip { name = last };
            else if (type == typeof(Texture2D)) o = new Texture2D(100, 100) { name = last };
            else if (File.Exists(file + ".json") || File.Exists(file + ".txt"))
                o = new TextAsset { name = last, text = File.ReadAllText(File.Exists(file + ".json") ? file + ".json" : file + ".txt") };
            else if (File.Exists(file + ".prefab")) o = ViewFile.Load(file + ".prefab")[0];
            else if (type == typeof(Object) || type == typeof(GameObject)) o = new GameObject(last, true) { template = true };
            if (o != null) cache[key] = o;
            return o;
        }
        /// <summary>
        /// Completes at once and frees nothing. The cache keeps every loaded object, unlike Unity,
        /// which unloads assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    /// <summary>Hands on to HttpClient; yields until the answer is in.</summary>
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// Gives a new blank 100 by 100 texture on each read instead of decoding the downloaded
        /// bytes as Unity does.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(100, 100) { name = url }; } }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url)
        {
            this.url = url;
            client.GetAsync(url).ContinueWith(t =>
            {
                try
                {
                    var r = t.Result;
                    bytes = r.Content.ReadAsByteArrayAsync().Result;
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = (e.InnerException ?? e).Message; }
                isDone = true;
            });
        }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which aborts the request and frees its
        /// resources.
        /// </summary>
        public void Dispose() { }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}
