// Stand-ins for Unity's built-in components and services that the game's scripts call: sound,
// particles, renderers, colliders, camera and input, saved preferences, web requests, scenes,
// the application and the log. Nothing is drawn or played; each keeps the state the scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class SpriteRenderer : Behaviour { public Sprite sprite; }
    public class MeshRenderer : Behaviour { }

    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This gives the first Camera found, whatever its tag, whereas Unity's Camera.main gives
        /// the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(transform.position.x + position.x, transform.position.y + position.y, position.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Only integer keys are kept, in memory, and a missing key gives 0.
        /// </summary>
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        /// <summary>
        /// Nothing is written to disk, so values last only while the process runs, unlike Unity,
        /// where saved preferences survive a restart.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { ints.Clear(); }
    }

    // A GET request: http(s) through HttpClient; a file:// address reads the local file, as in Unity.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<string> request;

        public WWW(string url)
        {
            Uri uri = new Uri(url);
            if (!uri.IsFile) request = client.GetStringAsync(uri);
            else try { request = Task.FromResult(File.ReadAllText(uri.LocalPath)); }
                catch (Exception e) { request = Task.FromException<string>(e); }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return request.IsCompletedSuccessfully ? request.Result : null; } }
        public string error
        {
            get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; }
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        public static string identifier { get; set; } = "";
        /// <summary>
        /// Always Android here, whatever the machine runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        // The last address OpenURL was given, for the host to read.
        public static string openedURL { get; internal set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        // Every line logged, for the host to read.
        public static readonly List<string> messages = new List<string>();

        public static void Log(object message)
        {
            messages.Add(message + "");
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            messages.Add(message + "");
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int active, pending = -1;
        // Tells the host that a scene was loaded, so that it creates that scene's objects.
        public static event Action<Scene> sceneLoaded;

        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }
        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

        internal static void Loaded() { sceneLoaded?.Invoke(GetActiveScene()); }
        internal static void Clear() { active = 0; pending = -1; sceneLoaded = null; }
    }
}

namespace UnityEngine.UI { }
