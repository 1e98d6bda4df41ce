// The player: does the Unity engine's part for the scripts. It builds each scene from its
// controller script, runs frames at 60 per second and routes commands read from standard input
// (button clicks, animation events, keys, presses, collisions) to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives the game's scripts from text commands. Start gives Host the build list and the scene
/// builder and loads Home; Main then reads standard input and passes each non-blank line to Execute
/// until quit. Each scene is built by Add, which creates the controller script by name and fills
/// its serialized fields with fresh objects from Make. Execute finds those objects through Field,
/// Scripts and Call, newest script first, then sets Host's input and runs one or more frames. The
/// static releaseNextFrame carries the mouse release of a press from one Execute call into the
/// next.
/// </summary>
public static class Player
{
    /// <summary>
    /// Execute divides wait times by this value: 0.5 seconds becomes 30 frames.
    /// </summary>
    public const float FrameTime = 1f / 60;
    /// <summary>
    /// Scripts are looked up only in the assembly that defines main, so engine types are not
    /// matched by name.
    /// </summary>
    static readonly Assembly ScriptAssembly = typeof(main).Assembly;
    /// <summary>
    /// GameObject fields whose names match this pattern start inactive; the match ignores case and
    /// pan+el accepts one or more n's, so "Pannel_Win" is hidden.
    /// </summary>
    static readonly Regex HiddenAtStart = new Regex("pan+el|popup|slide|hint|clear|bomb_deactivate", RegexOptions.IgnoreCase);
    /// <summary>
    /// Set when a press runs a single frame, so that the next command's first frame reports the
    /// mouse button released.
    /// </summary>
    static bool releaseNextFrame;

    /// <summary>
    /// There are 57 names: Home at index 0, the six screens next, then level1 at index 7 through
    /// level50 at index 56.
    /// </summary>
    public static readonly string[] BuildList = new[] { "Home", "levels", "levelScreen2", "levelScreen3", "levelScreen4", "levelScreen5", "levelScreen6" }
        .Concat(Enumerable.Range(1, 50).Select(n => "level" + n)).ToArray();

    public static void Main()
    {
        Start();
        string line;
        // Input ends on a quit request from the scripts, on end of input, or on the line "quit".
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            if (line.Trim().Length > 0) Execute(line.Trim());
        // Unity writes PlayerPrefs on a normal quit.
        PlayerPrefs.Save();
    }

    /// <summary>Hands scene building to the engine and loads the first scene, Home.</summary>
    public static void Start()
    {
        // BuildScene must be set before LoadScene, because loading the scene calls it at once.
        Host.BuildList = BuildList;
        Host.BuildScene = BuildScene;
        Host.LoadScene("Home");
        // This first frame gives Home's scripts their Start.
        Host.RunFrame(FrameTime);
    }

    static void BuildScene(string sceneName)
    {
        // Home is driven by the script main; every other scene by a script with the scene's own
        // name, matched case-insensitively in Add.
        string scriptName = sceneName == "Home" ? "main" : sceneName;
        Add(scriptName);
        if (sceneName != "Home") return;
        // Built on every Home load; the music script's Awake destroys this new copy when one is
        // already kept from an earlier load.
        GameObject music = new GameObject("Dont_kil_background_music");
        music.AddComponent<AudioSource>();
        music.AddComponent<Dont_kil_background_music>();
        new GameObject("Setting") { tag = "Setting" }.AddComponent<RectTransform>();
    }

    /// <summary>Puts an object with the named script into the scene, its serialized fields filled as a scene file would.</summary>
    public static MonoBehaviour Add(string scriptName)
    {
        // If several scripts match the name apart from case, the first type returned is used; none
        // throws, which Execute logs.
        Type type = ScriptAssembly.GetTypes().FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t) && string.Equals(t.Name, scriptName, StringComparison.OrdinalIgnoreCase));
        if (type == null) throw new ArgumentException("no script " + scriptName);
        GameObject go = new GameObject(type.Name);
        // While inactive, AddComponent does not send Awake, so Awake runs only when the object is
        // activated below, after the fields are filled.
        go.SetActive(false);
        MonoBehaviour script = (MonoBehaviour)go.AddComponent(type);
        foreach (FieldInfo field in SerializedFields(type))
        {
            object value = Make(field);
            // A null from Make leaves the field's declared default in place.
            if (value != null) field.SetValue(script, value);
        }
        go.SetActive(true);
        return script;
    }

    static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        // Public and [SerializeField] instance fields, the ones a scene file would fill.
        return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField)));
    }

    /// <summary>A fresh object for a serialized field, named after it; null for plain values, which keep their defaults.</summary>
    static object Make(FieldInfo field)
    {
        Type type = field.FieldType;
        if (type == typeof(UnityEvent))
        {
            UnityEvent e = new UnityEvent();
            // The listener records "event: <field>" so that invoking the event shows up in
            // Host.Events.
            e.AddListener(() => Host.Record("event: " + field.Name));
            return e;
        }
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            // The name is what show prints as the sprite of an Image.
            asset.name = field.Name;
            return asset;
        }
        // Values such as numbers, strings and arrays get null and keep their defaults.
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        GameObject go = new GameObject(field.Name);
        // The RectTransform replaces the plain Transform and gives a 100 by 100 rectangle, which
        // click tests on the object use.
        go.AddComponent<RectTransform>();
        if (type == typeof(Button)) go.AddComponent<Image>();
        // For example, a GameObject field "panel_win" starts hidden, "panel_lock2" starts shown,
        // and a component field starts hidden only if its name begins with "img_Lev".
        bool hidden = type == typeof(GameObject) ? HiddenAtStart.IsMatch(field.Name) && !field.Name.StartsWith("panel_lock") : field.Name.StartsWith("img_Lev");
        go.SetActive(!hidden);
        if (type == typeof(GameObject)) return go;
        // Transform and RectTransform fields get the object's RectTransform; other components are
        // added after deactivation, so a hidden script gets its Awake only when it is shown.
        return typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
    }

    /// <summary>The object behind a serialized field of a script in the scene, the newest script first.</summary>
    public static UnityEngine.Object Field(string name)
    {
        // Newest first, so a script put in with "add" takes precedence over the scene's controller
        // when both have a field of that name.
        foreach (MonoBehaviour script in Scripts().Reverse())
        {
            FieldInfo field = SerializedFields(script.GetType()).FirstOrDefault(f => f.Name == name);
            // A field that does not hold an engine object gives null.
            if (field != null) return field.GetValue(script) as UnityEngine.Object;
        }
        throw new ArgumentException("no field " + name);
    }

    static IEnumerable<MonoBehaviour> Scripts()
    {
        // Only the first MonoBehaviour on each object is considered, and only if it is one of the
        // game's scripts.
        return Host.Objects.Select(go => go.GetComponent<MonoBehaviour>()).Where(s => s != null && s.GetType().Assembly == ScriptAssembly);
    }

    static GameObject ObjectOf(UnityEngine.Object o)
    {
        // A null object throws here; inside Execute that becomes a logged error.
        return o as GameObject ?? ((Component)o).gameObject;
    }

    /// <summary>Carries out one command, then runs one frame (or the frames of a wait).</summary>
    public static void Execute(string line)
    {
        // At most three words, so the last one keeps its spaces: "set label Game Over" sets the
        // text "Game Over", and "move x 10 20" passes "10 20" to Point.
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        // Commands other than press leave the mouse where it was.
        Vector3 mouse = Input.mousePosition;
        bool press = false;
        KeyCode[] keys = new KeyCode[0];
        try
        {
            switch (words[0])
            {
                case "add": Add(words[1]); break;
                case "on": ObjectOf(Field(words[1])).SetActive(true); break;
                case "off": ObjectOf(Field(words[1])).SetActive(false); break;
                case "set": SetText(Field(words[1]), words.Length > 2 ? words[2] : ""); break;
                case "move": ObjectOf(Field(words[1])).transform.position = Point(words[2]); break;
                // For one frame the mouse is held and just pressed at the point.
                case "press": mouse = Point(words[1] + " " + words[2]); press = true; break;
                // The key name ignores case, so "key escape" works. Host clears keys after one
                // frame.
                case "key": keys = new[] { (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true) }; break;
                case "collide":
                    // First throws when no script has that type name; the error is logged.
                    MonoBehaviour target = Scripts().First(s => string.Equals(s.GetType().Name, words[1], StringComparison.OrdinalIgnoreCase));
                    Host.Collide(target.gameObject, new GameObject("collider") { tag = words[2] });
                    break;
                // Round to the nearest frame, with at least one: "wait 0.5" gives 30 frames and
                // "wait 0" gives 1.
                case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime)); break;
                case "show": Show(words.Length > 1 ? words[1] : null); break;
                default: Call(line); break;
            }
        }
        catch (Exception e)
        {
            // Unwraps errors thrown inside methods called by reflection. The frame still runs
            // after an error.
            Host.Log("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        // Scene loads are counted before the frames, to tell whether these frames loaded a new
        // scene.
        int loads = SceneLoads();
        // A press holds the mouse for one frame; the frame after it sees the release.
        Host.SetInput(mouse, press, press, releaseNextFrame, keys);
        // A release is reported only once.
        releaseNextFrame = false;
        for (int i = 0; i < frames && !Host.QuitRequested; i++)
        {
            Host.RunFrame(FrameTime);
            // A press runs a single frame, so its release goes to the first frame of the next
            // command at the same position. After "press 100 200", a following "wait 1" starts
            // with the button up at (100, 200).
            if (press && i == 0)
            {
                if (frames > 1) Host.SetInput(mouse, false, false, true);
                else releaseNextFrame = true;
            }
        }
        // A scene loaded at the end of the frame gets its Start and first Update before the next command.
        if (SceneLoads() > loads && !Host.QuitRequested) Host.RunFrame(FrameTime);
    }

    static int SceneLoads()
    {
        // Counts the "scene loaded" entries Host records; Reset empties the list.
        return Host.Events.Count(e => e.StartsWith("scene loaded"));
    }

    static Vector3 Point(string xy)
    {
        string[] p = xy.Split(' ');
        // Invariant culture, so "1.5" parses the same on every machine; z is 0.
        return new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
    }

    static void SetText(UnityEngine.Object o, string text)
    {
        InputField input = ObjectOf(o).GetComponent<InputField>();
        if (input != null) input.text = text;
        else ObjectOf(o).GetComponent<Text>().text = text;
    }

    /// <summary>A button's onClick or an animation event: a public method of a script in the scene, by name.</summary>
    static void Call(string line)
    {
        string[] parts = line.Split('.');
        // "main.OnPlay" looks only on scripts whose type name is main, ignoring case; "OnPlay"
        // looks on any script. With more dots, the first part names the script and the last part
        // the method.
        string scriptName = parts.Length > 1 ? parts[0] : null, method = parts[parts.Length - 1];
        foreach (MonoBehaviour script in Scripts().Reverse())
        {
            if (scriptName != null && !string.Equals(script.GetType().Name, scriptName, StringComparison.OrdinalIgnoreCase)) continue;
            // Several public overloads of that name make GetMethod throw; Execute logs the error.
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (m == null) continue;
            // Each parameter is given a fresh PointerEventData, which suits methods with no
            // parameters or with pointer data.
            m.Invoke(script, m.GetParameters().Select(p => (object)new PointerEventData(null)).ToArray());
            // Only the newest matching script is called.
            return;
        }
        Host.Log("error: no script here has a public method " + line);
    }

    static void Show(string only)
    {
        // The saved coins and level come from DataManger.
        Host.Log("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ", coins saved: " + DataManger.GetCoins() + ", level saved: " + DataManger.GetCurrentLevel());
        foreach (MonoBehaviour script in Scripts())
            foreach (FieldInfo field in SerializedFields(script.GetType()))
            {
                if (only != null && field.Name != only) continue;
                UnityEngine.Object o = field.GetValue(script) as UnityEngine.Object;
                // Sprites and audio clips are skipped. A null field is listed as "none" only when
                // it was asked for by name.
                if (o is Sprite || o is AudioClip || (o == null && only == null)) continue;
                Host.Log("  " + script.GetType().Name + "." + field.Name + ": " + Describe(o));
            }
    }

    static string Describe(UnityEngine.Object o)
    {
        if (o == null) return "none";
        GameObject go = ObjectOf(o);
        string text = go.activeSelf ? "shown" : "hidden";
        Vector3 at = go.transform.position;
        // The position is printed only when x or y is non-zero.
        if (at.x != 0 || at.y != 0) text += " at " + at;
        if (o is Text t) text += " text \"" + t.text + "\"";
        if (o is InputField f) text += " text \"" + f.text + "\"";
        if (o is Behaviour b && !b.enabled) text += " disabled";
        Image image = go.GetComponent<Image>();
        // Describes the object's Image, even when the field holds some other component.
        if (image != null && image.sprite != null) text += " sprite " + image.sprite.name;
        if (o is AudioSource a) text += " played " + a.timesPlayed;
        if (o is Animator anim && anim.triggers.Count > 0) text += " triggers " + string.Join(",", anim.triggers);
        return text;
    }
}
