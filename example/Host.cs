// The console host: it does the engine's part. It builds each scene's objects from the table below,
// wires the scripts' public fields, runs frames and coroutines, prints the screen and takes typed
// commands that call the scripts' public methods, as a player's taps do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the games as text in the console. Load builds a scene from the Scenes table: one holder
/// object per script type, whose public fields Wire fills with stock values or with objects that
/// Build makes under a shared canvas. Run steps FrameLoop until no coroutine waits, switching
/// scenes when asked. Do turns typed words into reflective calls on active scripts, and Screen
/// prints what is visible. The four lists below hold the current scene and are rebuilt on every
/// Load, so Load must come before Run, Do or Script.
/// </summary>
public static class Host
{
    /// <summary>The scenes that the scripts load, each with the scripts it holds.</summary>
    public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
    {
        ["Menu"] = new[] { typeof(MenuBehaviour) },
        ["Settings"] = new[] { typeof(SettingsHandler) },
        ["NeverHaveIEver"] = new[] { typeof(NeverHaveIEver) },
        ["Roulette"] = new[] { typeof(SpinWheel) },
        ["OverUnder"] = new[] { typeof(CardHandler), typeof(OverUnder) },
        ["ThreeMan"] = new[] { typeof(ThreeMan) },
        ["SpinTheBottle"] = new[] { typeof(SpinTheBottle) },
    };

    /// <summary>The handler that a tap on each toggle calls, on the script that holds the toggle.</summary>
    public static readonly Dictionary<string, string> ToggleHandlers = new Dictionary<string, string>
    {
        ["toggleAudio"] = "SetAudio",
    };

    /// <summary>The texts that each panel holds, so they hide with it (by name, in any scene).</summary>
    public static readonly Dictionary<string, string[]> PanelTexts = new Dictionary<string, string[]>
    {
        ["RulesPanel"] = new[] { "txtRulesHead", "txtRulesMsg" },
        ["StartingPanel"] = new[] { "txtStartHead", "txtStartMsg" },
        ["PanelStartup"] = new[] { "txtStartHead", "txtStartMsg", "txtBuiltIn", "txtOwnRules" },
        ["MessagePanel"] = new[] { "txtMessageHead", "txtHeader", "txtMessage" },
        ["ButtonHolder"] = new[] { "txtTruth", "txtDare" },
    };

    /// <summary>About 20 seconds of game time: the most that one command runs.</summary>
    const int MaxFrames = 1000;

    public static string Current { get; private set; }
    /// <summary>
    /// Every script wired in the current scene, in wiring order, including those nested inside
    /// built objects; command lookup and Script&lt;T&gt; both take the first match.
    /// </summary>
    static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// The built objects in build order, which is also the order Screen prints them in.
    /// </summary>
    static readonly List<GameObject> shown = new List<GameObject>();
    /// <summary>
    /// The objects whose script has a curve list; Screen prints their angle even when they are
    /// hidden.
    /// </summary>
    static readonly List<GameObject> spinners = new List<GameObject>();
    /// <summary>
    /// Keyed by field name, so two toggle fields with the same name leave only the later one.
    /// </summary>
    static readonly Dictionary<string, (Toggle toggle, MonoBehaviour owner)> toggles = new Dictionary<string, (Toggle, MonoBehaviour)>();

    public static void Main()
    {
        // Running frames before the first print lets each script's Start and startup coroutines
        // finish first.
        Load("Menu");
        Run();
        Console.Write(Screen());
        string line;
        while (!FrameLoop.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Do returns false when a command did not resolve; the action list has then been
            // printed and the screen is not shown again.
            if (Do(line) && !FrameLoop.QuitRequested)
                Console.Write(Screen());
        }
    }

    /// <summary>Builds a scene: a canvas holding an object for each public field of its scripts.</summary>
    public static void Load(string scene)
    {
        // Drops the old scene's objects so they get no more Start or Update calls, and resets any
        // pending scene or quit request.
        FrameLoop.Clear();
        scripts.Clear();
        shown.Clear();
        spinners.Clear();
        toggles.Clear();
        Current = scene;
        GameObject canvas = new GameObject("Canvas");
        foreach (Type type in Scenes[scene])
        {
            GameObject holder = new GameObject(type.Name);
            // A lookup through GameObject.FindGameObjectWithTag("OverUnderManager") finds this
            // holder while it is active.
            if (type == typeof(OverUnder))
                holder.tag = "OverUnderManager";
            Wire((MonoBehaviour)holder.AddComponent(type), canvas.transform, canvas);
        }
        // Runs after every script is wired, so all texts exist. Each text listed for a panel is
        // moved under it and hides with it. A name listed for two panels, such as txtStartHead,
        // ends under the later panel in build order.
        foreach (GameObject panel in shown.Where(o => PanelTexts.ContainsKey(o.name)))
        {
            foreach (GameObject text in shown.Where(o => PanelTexts[panel.name].Contains(o.name)))
                text.transform.SetParent(panel.transform);
        }
    }

    public static T Script<T>() where T : MonoBehaviour
    {
        // Throws InvalidOperationException when the scene has no script of type T.
        return scripts.OfType<T>().First();
    }

    static void Wire(MonoBehaviour script, Transform parent, GameObject canvas)
    {
        scripts.Add(script);
        // DeclaredOnly: fields inherited from a base class are left unset. Field types must match
        // exactly; any other type keeps its default.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType;
            if (type == typeof(List<AnimationCurve>))
            {
                // A 0-to-1 ease curve, so a spin eased by it has no curve choice to make.
                field.SetValue(script, new List<AnimationCurve> { AnimationCurve.EaseInOut(0f, 0f, 1f, 1f) });
                spinners.Add(script.gameObject);
            }
            else if (type == typeof(List<int>))
                field.SetValue(script, Enumerable.Range(1, 18).ToList());
            else if (type == typeof(Sprite[]))
                field.SetValue(script, CardFaces());
            else if (type == typeof(Sprite))
                field.SetValue(script, new Sprite { name = "back" });
            else if (type == typeof(Text) || type == typeof(Image) || type == typeof(Button) || type == typeof(Toggle) || type == typeof(GameObject))
                field.SetValue(script, Build(field.Name, type, script, parent, canvas));
        }
    }

    /// <summary>
    /// Every built object gets a parent and a place in shown. Text gets only a Text and Toggle only
    /// a Toggle. Image gets an Image and an Animation. Button and GameObject fields also get a
    /// child "Text" label, so Screen can print a caption.
    /// </summary>
    static object Build(string name, Type type, MonoBehaviour script, Transform parent, GameObject canvas)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        shown.Add(o);
        if (type == typeof(Text))
            return o.AddComponent<Text>();
        if (type == typeof(Toggle))
        {
            toggles[name] = (o.AddComponent<Toggle>(), script);
            return toggles[name].toggle;
        }
        Image image = o.AddComponent<Image>();
        if (type == typeof(Image))
        {
            // Lets a script play a clip on the image; the stub only records the clip's name.
            o.AddComponent<Animation>();
            return image;
        }
        GameObject label = new GameObject("Text");
        label.transform.SetParent(o.transform);
        label.AddComponent<Text>();
        if (type == typeof(Button))
            return o.AddComponent<Button>();
        // Only GameObject fields reach this point; the AudioSource lets Play.Playing read them and
        // prints their name when played.
        o.AddComponent<AudioSource>();
        if (name == "RatePanel")
        {
            // The nested script's fields are built under the panel itself, so they hide while it
            // does. The panel is added to shown before them.
            Wire(o.AddComponent<RateGame>(), o.transform, canvas);
            o.SetActive(false);
        }
        if (name == "_HideItAll")
            o.SetActive(false);
        if (name == "_AdsManager")
            o.AddComponent<AdsController>()._MainCanvas = new[] { canvas };
        return o;
    }

    static Sprite[] CardFaces()
    {
        string[] ranks = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "jack", "queen", "king", "ace" };
        string[] suits = { "clubs", "diamonds", "hearts", "spades" };
        // Ranks outer, suits inner: index = rank × 4 + suit, so index 0 is 2_of_clubs, 5 is
        // 3_of_diamonds and 51 is ace_of_spades, 52 faces in all.
        return ranks.SelectMany(rank => suits.Select(suit => new Sprite { name = rank + "_of_" + suit })).ToArray();
    }

    /// <summary>
    /// Runs frames until no coroutine waits, at most about 20 s of game time; a scene that a
    /// script asked for is built after its frame, and the frames go on there.
    /// </summary>
    public static void Run()
    {
        // A do-while always runs at least one frame, so a tap with no coroutine still gets an
        // Update.
        bool loaded;
        int frames = 0;
        do
        {
            // A scene just loaded keeps the loop going one more frame, so its Start runs even when
            // nothing waits.
            loaded = false;
            FrameLoop.Step();
            string next = FrameLoop.SceneRequested;
            // Cleared here so an unknown scene is reported once rather than on every later frame.
            FrameLoop.SceneRequested = null;
            if (FrameLoop.QuitRequested)
                return;
            if (next != null && Scenes.ContainsKey(next))
            {
                // Prints the old scene's last state before it is replaced.
                Console.Write(Screen());
                Load(next);
                loaded = true;
            }
            else if (next != null)
                Console.WriteLine("(scene " + next + " is not in the build)");
        }
        while ((loaded || FrameLoop.Waiting) && ++frames < MaxFrames);
    }

    /// <summary>
    /// Runs one line of commands, joined by ';', in the same frame. Where a command is no
    /// action here, it prints the actions there are and runs nothing.
    /// </summary>
    public static bool Do(string line)
    {
        // Every command is resolved before any runs, so one bad command means none of them run. An
        // empty line, or a trailing ';', yields a command with no words and fails the same way.
        List<Action> actions = new List<Action>();
        foreach (string command in line.Split(';'))
        {
            Action action = Resolve(command.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (action == null)
            {
                Console.WriteLine("Actions: " + string.Join(", ", Actions()));
                return false;
            }
            actions.Add(action);
        }
        // All actions run before the frames, so they share one frame.
        actions.ForEach(action => action());
        Run();
        return true;
    }

    static IEnumerable<MethodInfo> Methods()
    {
        // Only scripts on active objects count. Methods must be public, void and declared on the
        // script's own type; property accessors are excluded by IsSpecialName.
        return scripts.Where(s => s.gameObject.activeInHierarchy)
            .SelectMany(s => s.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            .Where(m => m.ReturnType == typeof(void) && !m.IsSpecialName);
    }

    static IEnumerable<string> Actions()
    {
        // A method taking an int is listed as "Name <Int32>", since that is int's type name. The
        // toggle names follow.
        return Methods().Select(m => string.Join(" ", new[] { m.Name }.Concat(m.GetParameters().Select(p => "<" + p.ParameterType.Name + ">"))))
            .Concat(toggles.Keys);
    }

    static Action Resolve(string[] words)
    {
        if (words.Length == 0)
            return null;
        // Toggles are checked first, so a toggle name hides a method of the same name.
        if (toggles.TryGetValue(words[0], out var wired))
        {
            (Toggle toggle, MonoBehaviour owner) = wired;
            return () =>
            {
                // Flips the toggle before calling its handler, so the handler reads the new state.
                toggle.isOn = !toggle.isOn;
                owner.GetType().GetMethod(ToggleHandlers[words[0]]).Invoke(owner, null);
            };
        }
        // With overloads or a name shared by two scripts, the first found wins.
        MethodInfo method = Methods().FirstOrDefault(m => m.Name == words[0]);
        if (method == null)
            return null;
        ParameterInfo[] parameters = method.GetParameters();
        object[] args = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            try
            {
                // Word i+1 feeds parameter i, and extra words are ignored. The invariant culture
                // means "1.5" is one and a half whatever the machine's locale. A missing word
                // falls back to the parameter's default or fails the command.
                args[i] = i + 1 < words.Length
                    ? Convert.ChangeType(words[i + 1], parameters[i].ParameterType, CultureInfo.InvariantCulture)
                    : parameters[i].HasDefaultValue ? parameters[i].DefaultValue : throw new FormatException();
            }
            catch (FormatException)
            {
                return null;
            }
        }
        // The target is fixed when the command is resolved, as the first active script of the
        // method's type.
        MonoBehaviour target = scripts.First(s => s.GetType() == method.DeclaringType && s.gameObject.activeInHierarchy);
        return () => method.Invoke(target, args);
    }

    /// <summary>
    /// The scene's name, then each shown object's text, a button's state, an image's sprite, a
    /// toggle's state and the angle of what a spin turns. Hidden objects are left out.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + Current + "\n");
        foreach (GameObject o in shown.Where(o => o.activeInHierarchy))
        {
            List<string> parts = new List<string>();
            // The object's own Text comes first, otherwise its child label's, so a button shows
            // its caption.
            Text text = o.GetComponentInChildren<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                parts.Add(text.text);
            if (text != null && text.fontStyle == FontStyle.Bold)
                parts.Add("(bold)");
            Button button = o.GetComponent<Button>();
            if (button != null && !button.enabled)
                parts.Add("(disabled)");
            Image image = o.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite != null)
                parts.Add("[" + image.sprite.name + "]");
            Toggle toggle = o.GetComponent<Toggle>();
            if (toggle != null)
                parts.Add(toggle.isOn ? "[on]" : "[off]");
            // A visible button is printed even with nothing to show, so it can be seen as a tap
            // target.
            if (parts.Count > 0 || button != null)
                screen.Append((o.name + ": " + string.Join(" ", parts)).TrimEnd() + "\n");
        }
        foreach (GameObject spinner in spinners)
            screen.Append(spinner.name + ": angle " + spinner.transform.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture) + "\n");
        return screen.ToString();
    }
}
