// Stand-in for the Unity engine: the player loop, and the few host calls that let a program or a
// test play the engine's part (build scenes, run frames, feed clicks, keys and the mouse).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>One thing that the last GUI pass drew: a "label", "button" or "texture".</summary>
    public class Drawn
    {
        public string Kind, Text;
        public Rect Rect;
        public bool Enabled;
    }

    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static HashSet<Object> doomed = new HashSet<Object>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static bool building;
        internal static Vector2? click;
        internal static int nextScene = -1;
        static float fixedTime;

        /// <summary>The build settings: scene names with the code that builds each scene's objects.</summary>
        public static List<(string name, Action build)> Scenes = new List<(string, Action)>();

        /// <summary>Every line logged, in order.</summary>
        public static List<string> Log = new List<string>();

        /// <summary>What the last GUI pass drew.</summary>
        public static List<Drawn> Drawn = new List<Drawn>();

        public static void Reset()
        {
            // Everything made so far is gone, as at the end of a run.
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            doomed.Clear();
            assets.Clear();
            Scenes.Clear();
            Log.Clear();
            Drawn.Clear();
            Physics.touching.Clear();
            Input.Clear();
            click = null;
            nextScene = -1;
            fixedTime = 0;
            Time.time = 0;
            Time.timeScale = 1;
            GUI.enabled = true;
            GUI.skin = new GUISkin();
            AudioListener.volume = 1;
            Screen.sleepTimeout = 0;
            Application.platform = RuntimePlatform.Android;
            Application.loadedLevel = 0;
            // Saved prefs go to a folder of this process's own and start empty.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in-" + Environment.ProcessId);
            if (File.Exists(PlayerPrefs.File)) File.Delete(PlayerPrefs.File);
            PlayerPrefs.values = new Dictionary<string, object>();
            Random.source = new System.Random(1);
        }

        /// <summary>Registers a prefab: kept out of the scene, served by Resources.Load under its name.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            prefab.asset = true;
            assets[prefab.name] = prefab;
            return prefab;
        }

        /// <summary>Builds objects as a scene file holds them: Awake and OnEnable run once all are made.</summary>
        public static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject g in Live().ToList())
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b && !b.awoken && g.activeInHierarchy) b.Wake();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds * 60 - 0.001f)); }

        /// <summary>Clicks at a GUI point (origin top left) in the next GUI pass.</summary>
        public static void Click(float x, float y) { click = new Vector2(x, y); }

        /// <summary>The last drawn button of this text, or with a label or texture of this text on its rect.</summary>
        public static Drawn Button(string text)
        {
            return Drawn.LastOrDefault(d => d.Kind == "button" && (d.Text == text || Drawn.Any(x => x.Text == text && x.Rect.Equals(d.Rect))));
        }

        /// <summary>Clicks the middle of that button in the next GUI pass.</summary>
        public static bool Click(string text)
        {
            Drawn d = Button(text);
            if (d == null) return false;
            Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
            return true;
        }

        /// <summary>The key is down in the next frame and up in the one after.</summary>
        public static void Press(KeyCode key) { Input.pressed.Add(key); }

        /// <summary>Holds or releases the mouse button (or a finger) at a screen point.</summary>
        public static void Mouse(bool held, float x, float y)
        {
            Input.held = held;
            Input.mousePosition = new Vector3(x, y, 0);
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.InScene && g.activeInHierarchy).ToList(); }

        static List<Behaviour> Behaviours() { return Live().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.Alive).ToList(); }

        static void Each(string message)
        {
            foreach (Behaviour b in Behaviours())
                if (b.started && b.Alive) b.Call(message);
        }

        static void Frame()
        {
            Input.NextFrame();
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Behaviours())
                if (!b.started && b.Alive)
                {
                    b.started = true;
                    b.Call("Start");
                }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Each("FixedUpdate");
                Physics.Step();
                Time.inFixed = false;
            }
            Each("Update");
            var due = invokes.Where(v => v.at <= Time.time).OrderBy(v => v.at).ToList();
            invokes.RemoveAll(v => v.at <= Time.time);
            // An invoke still fires once its object is inactive, but not once it is destroyed.
            foreach (var v in due)
                if (v.target) v.target.Call(v.method);
            Each("LateUpdate");
            Drawn = new List<Drawn>();
            foreach (Behaviour b in Behaviours())
                if (b.started && b.Alive)
                {
                    GUI.enabled = true;
                    GUI.color = Color.white;
                    // OnGUI runs once per frame here; Unity calls it several times a frame, once
                    // for each GUI event such as layout, repaint and each input event.
                    b.Call("OnGUI");
                }
            click = null;
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object o in doomed.ToList()) DestroyNow(o);
            doomed.Clear();
            if (nextScene < 0) return;
            int scene = nextScene;
            nextScene = -1;
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null && !g.keep && g.InScene) DestroyNow(g);
            Application.loadedLevel = scene;
            Write("Scene loaded: " + Scenes[scene].name);
            Build(Scenes[scene].build);
            foreach (Behaviour b in Behaviours()) b.Call("OnLevelWasLoaded", scene);
        }

        internal static void Activation(GameObject g, bool on)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b)
                {
                    if (on) b.Wake();
                    else if (b.awoken && b.enabled) b.Call("OnDisable");
                }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.active) Activation(t.gameObject, on);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
                bool wasActive = g.activeInHierarchy;
                foreach (Component c in g.components.ToArray())
                {
                    // Only OnDisable is sent here, for whole objects and single components alike,
                    // and no OnDestroy follows; Unity calls OnDestroy on each destroyed script
                    // that had been awoken.
                    if (c is Behaviour b && b.awoken && b.enabled && wasActive) b.Call("OnDisable");
                    c.destroyed = true;
                }
                g.transform.Attach(null);
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) b.Call("OnDisable");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }
    }

    public static class Time
    {
        internal static bool inFixed;
        /// <summary>
        /// Advances once per frame only, so inside FixedUpdate it still gives the frame's time,
        /// where Unity gives the fixed step's time.
        /// </summary>
        public static float time { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>One frame is a sixtieth of a second, scaled; inside FixedUpdate it is the fixed step.</summary>
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : timeScale / 60f; } }
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        /// <summary>
        /// Fixed to Android here and by Reset, whatever the machine; Unity reports the platform the
        /// player actually runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return Host.Scenes[loadedLevel].name; } }
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");

        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }

        /// <summary>
        /// Only logs the call and play goes on; Unity closes the player (and ignores the call in
        /// the editor).
        /// </summary>
        public static void Quit() { Host.Write("Application.Quit"); }

        /// <summary>
        /// Only logs the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Host.Write("OpenURL: " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 unless code sets them; Unity reports the real window or display
        /// size.
        /// </summary>
        public static int width = 800, height = 480;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape, Space }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool held, heldNow, heldBefore;

        /// <summary>
        /// No host call ever fills this, so it stays empty unless code assigns it; Unity lists the
        /// current touches each frame.
        /// </summary>
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }

        internal static void NextFrame()
        {
            up = down;
            down = pressed;
            pressed = new HashSet<KeyCode>();
            heldBefore = heldNow;
            heldNow = held;
        }

        internal static void Clear()
        {
            pressed.Clear();
            down.Clear();
            up.Clear();
            held = heldNow = heldBefore = false;
            touches = new Touch[0];
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// Only button 0 is modelled, so any other button always gives false in these three calls,
        /// unlike Unity, which tracks the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && heldNow && !heldBefore; }
        public static bool GetMouseButton(int button) { return button == 0 && heldNow; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !heldNow && heldBefore; }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values;

        internal static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        // The saved file is read back on first use, so values survive a restart.
        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        string[] p = line.Split('\t');
                        values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture);
                    }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable)p.Value).ToString(null, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>A registered prefab, or a texture from Assets/Resources/path.png; null when nothing matches.</summary>
        public static Object Load(string path, Type type)
        {
            Object found = Host.assets.TryGetValue(path, out Object prefab) ? prefab : null;
            // Only registered prefabs and .png files are found, and a found .png gives an empty
            // Texture2D carrying nothing but its name; Unity serves any asset type stored under a
            // Resources folder.
            if (found == null && File.Exists(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".png")))
            {
                if (!textures.ContainsKey(path)) textures[path] = new Texture2D { name = path };
                found = textures[path];
            }
            return found != null && type.IsInstanceOfType(found) ? found : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Write("" + message); }
        public static void LogWarning(object message) { Host.Write("Warning: " + message); }
        public static void LogError(object message) { Host.Write("Error: " + message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(int index) { Host.nextScene = index; }

        /// <summary>
        /// An unknown name gives index -1, which leaves no load pending, so nothing happens and
        /// nothing is logged; Unity logs an error for a scene that is not in the build.
        /// </summary>
        public static void LoadScene(string name) { LoadScene(Host.Scenes.FindIndex(s => s.name == name)); }
    }
}
