// Unity 引擎的简单替身（不是 Unity）：只有游戏脚本调用到的成员，让脚本在 .NET 控制台里运行。
// 协程在 StartCoroutine 中立即跑完；UnityWebRequest 交给 HttpClient；场景加载只打印日志；Android 部分在此不运行。
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Does nothing here; in Unity it keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class Component : Object { }

    public class Coroutine { }

    public class AsyncOperation { }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// 立即把协程执行到底，嵌套的 IEnumerator 一并执行
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Runs the whole coroutine at once on the caller's thread, unlike Unity, which resumes
            // it frame by frame.
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner) StartCoroutine(inner);
            }
            return new Coroutine();
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name) { }

        /// <summary>
        /// 创建组件，并依次调用它的 Awake 与 Start
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            // Calls Start right after Awake; Unity calls Awake during AddComponent but defers
            // Start to before the object's first frame update.
            foreach (string method in new[] { "Awake", "Start" })
            {
                typeof(T).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
            }
            return component;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values are lost on exit, unlike Unity's PlayerPrefs, which
        /// persist them.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        private static string persistentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PointGame24");

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(persistentPath); return persistentPath; }
            set => persistentPath = value;
        }
        public static NetworkReachability internetReachability =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    /// <summary>
    /// 读取文件路径或 file:// 地址，创建时即完成
    /// </summary>
    public class WWW
    {
        public bool isDone => true;
        public string error { get; }
        public byte[] bytes { get; }

        public WWW(string url)
        {
            try { bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url); }
            catch (Exception e) { error = e.Message; }
        }
    }

    public delegate void AndroidJavaRunnable();

    /// <summary>
    /// 这里没有 Android，创建即抛出
    /// </summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) => throw new PlatformNotSupportedException("Android only: " + className);
        public void Call(string methodName, params object[] args) => throw new PlatformNotSupportedException();
        public T GetStatic<T>(string fieldName) => throw new PlatformNotSupportedException();
        public T CallStatic<T>(string methodName, params object[] args) => throw new PlatformNotSupportedException();
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only logs the index; Unity replaces the current scene.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Debug.Log("LoadScene " + sceneBuildIndex);
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// 交给 HttpClient 的网络请求，SendWebRequest 时同步完成
    /// </summary>
    public class UnityWebRequest
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly HttpRequestMessage request;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public string error { get; private set; }

        private UnityWebRequest(HttpMethod method, string url, HttpContent content)
        {
            request = new HttpRequestMessage(method, url) { Content = content };
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(HttpMethod.Get, uri, null);
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields) =>
            new UnityWebRequest(HttpMethod.Post, uri, new FormUrlEncodedContent(formFields));

        public void SetRequestHeader(string name, string value) => request.Headers.TryAddWithoutValidation(name, value);

        /// <summary>
        /// Sends synchronously and returns only when done, unlike Unity, where the request
        /// completes asynchronously.
        /// </summary>
        public AsyncOperation SendWebRequest()
        {
            try
            {
                using HttpResponseMessage response = client.Send(request);
                downloadHandler.text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (HttpRequestException e)
            {
                error = e.Message;
            }
            return new AsyncOperation();
        }
    }
}
