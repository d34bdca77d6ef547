// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only what the
// game's scripts call, plus Engine, the host's side that registers scenes and runs frames. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float FrameTime = 0.1f;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Invocation> invocations = new List<Invocation>();
        internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static string pendingScene;
        internal static KeyCode pressedKey;

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        public static void Reset()
        {
            scene.Clear();
            invocations.Clear();
            scenes.Clear();
            pendingScene = null;
            Time.now = 0;
            Time.timeScale = 1;
            PlayerPrefs.ints.Clear();
            AudioListener.volume = 1;
            Application.loadedLevel = -1;
            Application.loadedLevelName = null;
            Advertisements.Advertisement.isInitialized = false;
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void PressKey(KeyCode key)
        {
            pressedKey = key;
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / FrameTime - 0.001); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.now += FrameTime * Time.timeScale;
            StartBehaviours();
            foreach (var b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Call(b, "Update");
                }
            }
            Invocation due;
            while ((due = invocations.Where(i => i.due <= Time.now + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                if (due.rate > 0)
                {
                    due.due += due.rate;
                }
                else
                {
                    invocations.Remove(due);
                }
                Call(due.target, due.method);
            }
            pressedKey = KeyCode.None;
            if (pendingScene != null)
            {
                LoadScene();
            }
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var go in scene.Where(go => !go.Kept))
            {
                go.destroyed = true;
            }
            scene.RemoveAll(go => go.destroyed);
            invocations.RemoveAll(i => i.target.gameObject.Destroyed);
            Application.loadedLevel = scenes.FindIndex(s => s.Key == name);
            Application.loadedLevelName = name;
            if (Application.loadedLevel >= 0)
            {
                scenes[Application.loadedLevel].Value();
            }
            StartBehaviours();
        }

        static void StartBehaviours()
        {
            foreach (var b in Behaviours())
            {
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    if (b.enabled)
                    {
                        Call(b, "OnEnable");
                    }
                }
            }
            foreach (var b in Behaviours())
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return scene.Where(go => go.activeInHierarchy).ToList();
        }

        internal static void Call(MonoBehaviour target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
        }
    }

    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            // Gives a new, empty GameObject in the scene, named after the original with "(Clone)"
            // added; Unity instead copies the original with its components and children.
            return new GameObject(original.name + "(Clone)");
        }

        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
            Engine.scene.RemoveAll(go => go.Destroyed);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((Component)target).gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Active().SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray<Object>();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.scene.Add(this);
            }
        }

        internal bool Kept => kept || (transform.parent != null && transform.parent.gameObject.Kept);
        internal bool Destroyed => destroyed || (transform.parent != null && transform.parent.gameObject.Destroyed);
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of the object and silently skips a name no
        /// component has; Unity by default reports an error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(b, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invocations.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invocations.RemoveAll(i => i.target == this && i.method == methodName);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Behaviour
    {
    }

    // Animation isn't played here.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Always reports Android, while Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(Engine.scenes[index].Key);
        }

        public static void OpenURL(string url)
        {
            // Only prints the address; Unity opens it.
            Console.WriteLine("Open URL: " + url);
        }

        public static void Quit()
        {
            // Only prints a line; Unity closes the player.
            Console.WriteLine("Application quit");
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            // True only during the frame started by Engine.PressKey, since Frame clears the key at
            // its end; Unity reads the real keyboard.
            return key == Engine.pressedKey;
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }

    // A level prefab is a blank placeholder object, outside the scene until instantiated.
    public static class Resources
    {
        public static Object Load(string path)
        {
            return new GameObject(path, false);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    // Only named by a script's using directive; scenes load through Application.LoadLevel.
    public static class SceneManager
    {
    }
}
