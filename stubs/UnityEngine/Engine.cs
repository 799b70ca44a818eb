// Stand-in for Unity's engine API (UnityEngine), not Unity itself: plain .NET classes written from
// the game's own calls. This file holds the frame loop that a host drives (EngineLoop) and the
// static services the scripts read: Time, Input, Screen, Application, Debug, LayerMask, Physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own part, for the host (not Unity API): the registry of live GameObjects and
    /// one frame at a time. Script messages (Awake, Start, FixedUpdate, Update) are found by
    /// reflection, public or not. An exception thrown by a script is printed and kept in errors, and
    /// the frame goes on, as in Unity.
    /// </summary>
    public static class EngineLoop
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly List<GameObject> live = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static double fixedAccumulator;

        /// <summary>Real seconds in one Step; game time advances by this times Time.timeScale.</summary>
        public static float frameSeconds { get; set; } = 0.02f;

        /// <summary>Exceptions thrown by scripts during messages, oldest first; Clear empties it.</summary>
        public static List<Exception> errors { get; } = new List<Exception>();

        /// <summary>
        /// One frame: Start for behaviours not started yet, then FixedUpdate once per whole
        /// Time.fixedDeltaTime of game time gathered, then Update. Only enabled behaviours on objects
        /// active in the hierarchy take part; behaviours made during the frame wait for the next.
        /// </summary>
        public static void Step()
        {
            double frame = Math.Max(0.0, (double)frameSeconds * Time.timeScale);
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in Snapshot())
            {
                foreach (Component part in gameObject.components)
                {
                    if (part is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)part);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runnable(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Time.time = (float)(Time.time + frame);
            fixedAccumulator += frame;
            double fixedStep = Time.fixedDeltaTime;
            while (fixedStep > 0 && fixedAccumulator >= fixedStep - 1e-6)
            {
                fixedAccumulator -= fixedStep;
                Time.deltaTime = (float)fixedStep;
                SendToStarted(behaviours, "FixedUpdate");
            }
            Time.deltaTime = (float)frame;
            SendToStarted(behaviours, "Update");
        }

        private static void SendToStarted(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Runnable(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Destroys every object (each then equals null) and resets Time (time 0, deltaTime 0,
        /// timeScale 1, fixedDeltaTime 0.02), Input (no touches, no buttons), the fixed-step
        /// accumulator and errors: a fresh scene.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in Snapshot())
            {
                Object.Destroy(gameObject);
            }
            live.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Input.Reset();
            fixedAccumulator = 0;
            errors.Clear();
        }

        internal static void Register(GameObject gameObject) => live.Add(gameObject);

        internal static void Unregister(GameObject gameObject) => live.Remove(gameObject);

        internal static GameObject[] Snapshot() => live.ToArray();

        internal static void Awake(MonoBehaviour behaviour) => Send(behaviour, "Awake");

        private static bool Runnable(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.enabled && !(behaviour.gameObject is null) && behaviour.gameObject.activeInHierarchy;

        private static void Send(MonoBehaviour behaviour, string message)
        {
            (Type, string) key = (behaviour.GetType(), message);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                method = FindMethod(key.Item1, message, 0, null);
                messages[key] = method;
            }
            if (method != null)
            {
                Invoke(behaviour, method, null);
            }
        }

        /// <summary>An instance method of that name and parameter count, declared on the type or a script base.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount, object argument)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(AnyInstance))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length != parameterCount)
                    {
                        continue;
                    }
                    if (parameterCount == 0 || Accepts(parameters[0].ParameterType, argument))
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        private static bool Accepts(Type parameter, object argument)
        {
            if (argument == null)
            {
                return !parameter.IsValueType || Nullable.GetUnderlyingType(parameter) != null;
            }
            return parameter.IsInstanceOfType(argument);
        }

        internal static void Invoke(MonoBehaviour behaviour, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException wrapped)
            {
                Exception error = wrapped.InnerException ?? wrapped;
                errors.Add(error);
                Debug.LogException(error);
            }
        }
    }

    public static class Time
    {
        /// <summary>Seconds of game time in this frame (Time.fixedDeltaTime during FixedUpdate).</summary>
        public static float deltaTime { get; set; }

        /// <summary>Game time since the start (or since EngineLoop.Clear).</summary>
        public static float time { get; set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Input as the host sets it: the touches of this frame and the mouse buttons held.</summary>
    public static class Input
    {
        private static Touch[] current = new Touch[0];
        private static readonly HashSet<int> buttonsDown = new HashSet<int>();

        /// <summary>The touches of this frame; the host sets them (null for none), reads give a copy.</summary>
        public static Touch[] touches
        {
            get { return (Touch[])current.Clone(); }
            set { current = value == null ? new Touch[0] : (Touch[])value.Clone(); }
        }

        public static int touchCount => current.Length;

        public static Touch GetTouch(int index) => current[index];

        public static bool GetMouseButton(int button) => buttonsDown.Contains(button);

        /// <summary>For the host: holds (true) or releases (false) a mouse button.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            if (down)
            {
                buttonsDown.Add(button);
            }
            else
            {
                buttonsDown.Remove(button);
            }
        }

        internal static void Reset()
        {
            current = new Touch[0];
            buttonsDown.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;

        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        private static string persistentPath;
        private static string dataFolder;

        public static string version { get; set; } = "1.0";

        /// <summary>A folder that exists; by default UnityEngineStandIn/persistent under the temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    persistentPath = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn", "persistent");
                    Directory.CreateDirectory(persistentPath);
                }
                return persistentPath;
            }
            set { persistentPath = value; }
        }

        /// <summary>The current directory unless the host sets another.</summary>
        public static string dataPath
        {
            get { return dataFolder ?? Directory.GetCurrentDirectory(); }
            set { dataFolder = value; }
        }
    }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());

        public static void LogError(object message) => Console.WriteLine("Error: " + (message == null ? "Null" : message.ToString()));

        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);

        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.WriteLine("DrawLine " + start + " -> " + end + " " + color);
    }

    public struct LayerMask
    {
        private static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>Unity's built-in layers ("Default" is 0); -1 for any other name.</summary>
        public static int NameToLayer(string layerName)
        {
            int index = Array.IndexOf(builtIn, layerName);
            return string.IsNullOrEmpty(layerName) ? -1 : index;
        }
    }

    /// <summary>No physics here: no collider is ever hit.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    /// <summary>Placeholder: src names it only through the alias `using Random = UnityEngine.Random;`.</summary>
    public static class Random
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Placeholder: src imports the namespace but uses nothing from it.</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Placeholder: src imports the namespace but uses nothing from it.</summary>
    public class EventSystem : MonoBehaviour
    {
    }
}
