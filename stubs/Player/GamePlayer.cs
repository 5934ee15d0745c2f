// Stands in for the engine's player: boot (RuntimeInitializeOnLoadMethod, scene list, scene 0), frames at 1/60 s,
// input and the commands that the README lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class GamePlayer
    {
        /// <summary>
        /// Each engine step advances game time by exactly this amount, whatever the wall clock
        /// does; Unity's deltaTime follows real time instead.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        public static readonly Assembly Game = typeof(BuildSettings).Assembly;

        /// <summary>Starts the game as the engine does; tests call this too.</summary>
        public static void Boot()
        {
            if (Environment.GetEnvironmentVariable("PLAYER_DATA") == null)
            {
                Environment.SetEnvironmentVariable("PLAYER_DATA", Path.GetFullPath("PlayerData"));
            }
            Engine.Reset();
            Resources.Provider = Placeholders.Asset;
            SceneManager.SceneBuilder = SceneTable.Build;
            SceneManager.RegisterScenes(BuildSettings.Scenes.Concat(new[] { "Error" }));
            // Only BeforeSceneLoad and AfterSceneLoad methods run here; Unity also has earlier
            // load types, such as SubsystemRegistration and AfterAssembliesLoaded, which this boot
            // never calls.
            RunInitializers(RuntimeInitializeLoadType.BeforeSceneLoad);
            SceneManager.LoadNow(BuildSettings.Scenes[0]);
            RunInitializers(RuntimeInitializeLoadType.AfterSceneLoad);
        }

        public static void RunInitializers(RuntimeInitializeLoadType when)
        {
            // Methods run sorted by their type's full name, a fixed order that Unity does not
            // promise for these initializers.
            IEnumerable<MethodInfo> methods = Game.GetTypes().OrderBy(t => t.FullName)
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == when);
            foreach (MethodInfo m in methods)
            {
                try
                {
                    m.Invoke(null, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.Step(FrameTime);
            }
        }

        /// <summary>Runs frames for that many seconds of real time, as a phone would (replies from servers take real time).</summary>
        public static void Wait(float seconds)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            int count = (int)Math.Ceiling(seconds / FrameTime);
            for (int i = 1; i <= count; i++)
            {
                Engine.Step(FrameTime);
                // After step i the loop sleeps until i sixtieths of a second of real time have
                // passed. On a slow machine no sleep happens and all steps still run, so the run
                // ends late rather than skipping frames.
                int ahead = (int)(i * FrameTime * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0)
                {
                    System.Threading.Thread.Sleep(ahead);
                }
            }
        }

        /// <summary>Runs one command line; false after quit.</summary>
        public static bool Command(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] args = parts.Skip(1).ToArray();
            try
            {
                switch (parts[0])
                {
                    case "frames":
                        Frames(int.Parse(args[0]));
                        Console.WriteLine("frame " + Time.frameCount);
                        break;
                    case "wait":
                        Wait(float.Parse(args[0], CultureInfo.InvariantCulture));
                        Console.WriteLine("time " + Time.realtimeSinceStartup.ToString("0.00", CultureInfo.InvariantCulture));
                        break;
                    case "call":
                        Console.WriteLine(Call(args[0], args.Skip(1).ToArray()));
                        break;
                    case "tap":
                        Tap(Float(args[0]), Float(args[1]));
                        break;
                    case "swipe":
                        Swipe(Float(args[0]), Float(args[1]));
                        break;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), args[0], true));
                        Frames(1);
                        break;
                    case "message":
                        GameObject target = GameObject.Find(args[0]);
                        if (target == null)
                        {
                            Console.WriteLine("no object " + args[0]);
                            break;
                        }
                        target.SendMessage(args[1], args.Length > 2 ? string.Join(" ", args.Skip(2)) : null, SendMessageOptions.DontRequireReceiver);
                        break;
                    case "show":
                        Console.Write(Show(args.Length > 0 ? args[0] : null));
                        break;
                    case "scene":
                        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                        break;
                    case "quit":
                        Quit();
                        return false;
                    default:
                        Console.WriteLine("unknown command " + parts[0]);
                        break;
                }
            }
            catch (Exception e) when (!(e is TargetInvocationException))
            {
                Console.WriteLine("error: " + e.Message);
            }
            return true;
        }

        private static float Float(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>What a persistent onClick does: calls the method on the live component of the type (or the static one).</summary>
        public static string Call(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            Type type = FindType(target.Substring(0, dot));
            string name = target.Substring(dot + 1);
            if (type == null)
            {
                return "no type " + target.Substring(0, dot);
            }
            object[] values = null;
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length && TryConvert(args, m.GetParameters(), out values));
            if (method == null)
            {
                return "no method " + target + " with " + args.Length + " arguments";
            }
            object instance = null;
            if (!method.IsStatic)
            {
                // The target is the first component of the type found under any loaded root,
                // inactive ones included. A persistent onClick in Unity calls the one object it
                // was wired to instead.
                instance = Engine.RootObjects.SelectMany(g => g.GetComponentsInChildren(type, true)).FirstOrDefault();
                if (instance == null)
                {
                    return "no " + type.Name + " in the scene";
                }
            }
            try
            {
                object result = method.Invoke(instance, values);
                return method.ReturnType == typeof(void) ? "called " + target : "called " + target + " = " + result;
            }
            catch (TargetInvocationException e)
            {
                // A button's handler throws into the engine, which logs it and goes on.
                Debug.LogException(e.InnerException);
                return "called " + target + " (threw)";
            }
        }

        private static bool TryConvert(string[] args, ParameterInfo[] parameters, out object[] values)
        {
            values = new object[args.Length];
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    Type type = parameters[i].ParameterType;
                    values[i] = type.IsEnum ? Enum.Parse(type, args[i], true) : System.Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        public static Type FindType(string name)
        {
            return Game.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? Game.GetTypes().FirstOrDefault(t => t.Name == name)
                ?? typeof(GameObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);
        }

        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.SetMouseButton(0, true);
            Frames(1);
            Input.SetMouseButton(0, false);
            Frames(1);
        }

        /// <summary>A finger drag from the middle of the screen over a few frames.</summary>
        public static void Swipe(float dx, float dy)
        {
            const int steps = 10;
            Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Input.mousePosition = start;
            Input.SetMouseButton(0, true);
            Frames(1);
            for (int i = 1; i <= steps; i++)
            {
                Input.mousePosition = start + new Vector3(dx * i / steps, dy * i / steps, 0f);
                Frames(1);
            }
            Input.SetMouseButton(0, false);
            Frames(1);
        }

        /// <summary>As a phone does when the game is left: paused, then quit; then, as the engine does, every loaded object is
        /// disabled and destroyed.</summary>
        public static void Quit()
        {
            Engine.Broadcast("OnApplicationPause", true);
            Engine.Broadcast("OnApplicationQuit");
            foreach (GameObject root in Engine.RootObjects)
            {
                UnityEngine.Object.DestroyImmediate(root);
            }
        }

        /// <summary>The hierarchy with active flags, every Text and GUIText, every image's uvRect, whether each toggle is on and
        /// whether each sound plays; then what the legacy GUI drew in the last frame.</summary>
        public static string Show(string name)
        {
            StringBuilder sb = new StringBuilder();
            IEnumerable<GameObject> roots = Engine.RootObjects;
            if (name != null)
            {
                GameObject found = roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
                roots = found != null ? new[] { found } : new GameObject[0];
                if (found == null)
                {
                    sb.AppendLine("no object " + name);
                }
            }
            foreach (GameObject root in roots)
            {
                Show(root, 0, sb);
            }
            if (name == null)
            {
                foreach ((Rect _, Texture image, Color color, int depth) in GUI.Drawn)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "GUI drew {0} at depth {1}, alpha {2:0.###}", image?.name, depth, color.a).AppendLine();
                }
            }
            return sb.ToString();
        }

        private static void Show(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(new string(' ', depth * 2)).Append(go.activeSelf ? "+ " : "- ").Append(go.name);
            string components = string.Join(", ", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
            if (components.Length > 0)
            {
                sb.Append(" [").Append(components).Append(']');
            }
            Text text = go.GetComponent<Text>();
            GUIText guiText = go.GetComponent<GUIText>();
            if (text != null || guiText != null)
            {
                sb.Append(" \"").Append(text != null ? text.text : guiText.text).Append('"');
            }
            RawImage raw = go.GetComponent<RawImage>();
            RuntimeRawImage runtime = go.GetComponent<RuntimeRawImage>();
            if (raw != null || (runtime != null && runtime.ImageLoaded))
            {
                Rect r = raw != null ? raw.uvRect : runtime.uvRect;
                sb.AppendFormat(CultureInfo.InvariantCulture, " uv({0:0.###},{1:0.###},{2:0.###},{3:0.###})", r.x, r.y, r.width, r.height);
            }
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null)
            {
                sb.Append(toggle.isOn ? " on" : " off");
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null)
            {
                sb.Append(audio.isPlaying ? " playing" : " stopped").Append(audio.mute ? ", muted" : string.Empty);
            }
            sb.AppendLine();
            foreach (Transform child in go.transform)
            {
                Show(child.gameObject, depth + 1, sb);
            }
        }
    }
}
