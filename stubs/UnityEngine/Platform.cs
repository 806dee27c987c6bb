// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs (saved to a file under
// persistentDataPath), WWW (a real HTTP GET), the asset types, the attributes and the platform
// enums. The phone's Java side (AndroidJavaClass / AndroidJavaObject) is a plain stand-in: its
// calls do nothing, except that a payment answers unpaid and getVersion answers with the
// installed version code (Engine.InstalledVersionCode).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Korean }
    public enum RuntimePlatform { OSXEditor, LinuxPlayer, Android, IPhonePlayer }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string s_dataPath;

        /// <summary>Where saves go: the host or a test sets it; else $UNITY_DATA_PATH, else ./save.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_dataPath == null)
                    persistentDataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "save");
                return s_dataPath;
            }
            set
            {
                s_dataPath = Path.GetFullPath(value);
                Directory.CreateDirectory(s_dataPath);
                PlayerPrefs.Load();
            }
        }

        /// <summary>From the LANG environment value: zh → ChineseSimplified, ja → Japanese, else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("zh")) return SystemLanguage.ChineseSimplified;
                if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
                return SystemLanguage.English;
            }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.LoadScene(name);
            return new AsyncOperation();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_values = new Dictionary<string, JsonElement>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            string path = FilePath;
            s_values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();
        }

        static void Set(string key, object value)
        {
            Touch();
            s_values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        static void Touch() { _ = Application.persistentDataPath; }

        static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(s_values)); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            Touch();
            return s_values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            Touch();
            return s_values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static void DeleteKey(string key) { Touch(); if (s_values.Remove(key)) Save(); }
        public static void DeleteAll() { Touch(); s_values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>A texture with the size a PNG's header gives (the pixels are not decoded).</summary>
        internal static Texture2D FromPng(byte[] data)
        {
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return null;
            return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
        }

        static int BigEndian(byte[] d, int at) { return d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3]; }
    }

    public class Sprite : Object
    {
        /// <summary>A sprite named after its texture (nothing is drawn).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture == null ? string.Empty : texture.name };
        }
    }

    public class AudioClip : Object { }
    public class Material : Object { }
    public class GUISkin : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>Plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>Prints each trigger set; plays no animation, so a reset has nothing to drop.</summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { Debug.Log("Animator of " + this.name + ": trigger " + name); }
        public void ResetTrigger(string name) { }
    }

    /// <summary>A real HTTP GET, done when the object is made (the coroutine that yields it
    /// goes on at the next frame).</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url { get; private set; }
        byte[] bytes = new byte[0];
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                Texture2D t = Texture2D.FromPng(bytes) ?? new Texture2D(8, 8);
                t.name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
                return t;
            }
        }

        public WWW(string url)
        {
            this.url = url;
            try
            {
                using (HttpResponseMessage response = s_client.GetAsync(url).GetAwaiter().GetResult())
                {
                    if (response.IsSuccessStatusCode) bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    else error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            isDone = true;
        }

        public void Dispose() { }
    }

    public class AndroidJavaObject
    {
        internal readonly string m_className;
        internal AndroidJavaObject(string className) { m_className = className; }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

        /// <summary>The activity's calls do nothing here, but for the pay calls, which answer
        /// unpaid, and getVersion; answers reach the "WX_ZFB_PayManager" object at the next frame,
        /// as UnitySendMessage would send them.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log("Java " + m_className + "." + methodName + "(" + string.Join(", ", args) + ")");
            switch (methodName)
            {
                case "getPayWeiXin":
                    Reply("PayResult_WX", "NOTPAY");
                    break;
                case "Alipay":
                    Reply("PayFail", "支付取消");
                    break;
                case "getVersion":
                    Reply("onReqGetVersion", Engine.InstalledVersionCode.ToString());
                    break;
            }
            return default(T);
        }

        static void Reply(string method, string message)
        {
            Engine.Post(() =>
            {
                GameObject receiver = GameObject.Find("WX_ZFB_PayManager");
                if (receiver != null) receiver.SendMessage(method, message);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>"currentActivity" is the activity stand-in; nothing else is there.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject("currentActivity");
            return default(T);
        }

        /// <summary>No SDK class is on this machine: a static call answers nothing (null).</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("Java " + m_className + "." + methodName + ": no such SDK here");
            return default(T);
        }
    }
}
