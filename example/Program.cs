// The example: plays the Unity player's part for the game's scripts on the stand-in engine.
// It makes each scene's objects, runs the frames and turns typed lines into keys, clicks and text.
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

// Passing debug among the command-line arguments boots the debug start-up instead of the release
// one with its intro movie.
Player.Boot(args.Contains("debug"));
// Runs until Application.Quit sets quit or standard input ends, where ReadLine returns null.
while (!Player.quit && Console.ReadLine() is { } line)
    Player.Line(line);

public static class Player
{
    public const float Step = 1f / 60;
    public static bool quit;
    /// <summary>
    /// Components that have had Start, held by reference, so Start runs at most once for each.
    /// </summary>
    static readonly HashSet<Component> started = new();

    static Player() => Application.quitting += () => quit = true;

    // registers what each scene holds, loads the boot scene and runs its first frames
    public static void Boot(bool debug)
    {
        quit = false;
        SceneManager.scenes["boot"] = () =>
        {
            if (debug)
            {
                new GameObject("sys_powerup_debug").AddComponent<sys_powerup_debug>();
                return;
            }
            new GameObject("sys_powerup").AddComponent<sys_powerup>();
            var movie = new GameObject("intro movie");
            var video = movie.AddComponent<VideoPlayer>();
            video.length = 3; // the blank placeholder clip
            // the serialized field, as Unity's loader sets it
            typeof(intro_video).GetField("videoPlayer", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(movie.AddComponent<intro_video>(), video);
        };
        SceneManager.scenes["sys_main"] = () => new GameObject("sys_loop_routine").AddComponent<sys_loop_routine>();
        SceneManager.scenes["Debug_console"] = () =>
        {
            // ConsoleText takes the four objects in this order; the texts and panel start disabled
            // and the command line's object inactive, so Live skips them all at first.
            var commandLine = Make<TMP_InputField>("command line");
            commandLine.SetActive(false);
            new GameObject("DebugConsole").AddComponent<DebugConsole>().ConsoleText =
                new[] { Make<Text>("resource", false), Make<Text>("scene", false), commandLine, Make<Image>("panel", false) };
        };
        SceneManager.scenes["intro_menu"] = () =>
        {
            new GameObject("intro_menu").AddComponent<intro_menu>().GameObject = new[] { Make<Text>("version") };
            new GameObject("setting_menu").AddComponent<setting_menu>().GameObject =
                new[] { Make<TMP_Dropdown>("resolution"), Make<Canvas>("setting screen", false) };
        };
        SceneManager.LoadScene("boot");
        // Boot's components are built with the scene, so the first frame starts them; scenes they
        // load mid-frame fall outside that frame's snapshot and need the second.
        Frame();
        Frame(); // what the boot loads has started
    }

    static GameObject Make<T>(string name, bool enabled = true) where T : Behaviour, new()
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<T>().enabled = enabled;
        return gameObject;
    }

    // the enabled components of the active objects of the loaded scenes
    static List<Behaviour> Live() => SceneManager.loaded.SelectMany(s => s.objects).Where(o => o.activeSelf)
        .SelectMany(o => o.components).OfType<Behaviour>().Where(c => c.enabled).ToList();

    /// <summary>
    /// Looks only at methods declared on the component's own class, not inherited ones, and calls
    /// with no arguments; Public is always added, so the default access finds private and public
    /// alike, while Default finds public only. Returns whether the method exists.
    /// </summary>
    static bool Call(Behaviour component, string method, BindingFlags access = BindingFlags.NonPublic)
    {
        var found = component.GetType().GetMethod(method, access | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        found?.Invoke(component, null);
        return found != null;
    }

    // Start once on each new component, then Update on each; a component whose scene has ended gets no call
    public static void Frame()
    {
        // Stepping time first brings frameCount to the frame Input.Press aimed at, so a key
        // pressed by the last line reads as down during this frame only.
        Time.Step(Step);
        // A snapshot: components made during this frame get their Start in the next.
        var live = Live();
        foreach (var component in live)
            if (Live().Contains(component) && started.Add(component))
                Call(component, "Start");
        // Same snapshot, so a component started just above gets its first Update in this frame.
        foreach (var component in live)
            if (Live().Contains(component))
                Call(component, "Update");
    }

    // one typed line, then a frame
    public static void Line(string line)
    {
        // Splits at the first space only: "type hello world" gives type and "hello world". An
        // empty line leaves "" as the command, which falls to the help text.
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "type":
                foreach (var field in Live().OfType<TMP_InputField>())
                    field.text = argument;
                break;
            case "click":
                Click(argument);
                break;
            case "select":
                // A non-numeric argument makes int.Parse throw; otherwise each live dropdown takes
                // the value, then Onset_res is called as a click would.
                foreach (var dropdown in Live().OfType<TMP_Dropdown>())
                    dropdown.value = int.Parse(argument);
                Click("Onset_res");
                break;
            case "wait":
                // InvariantCulture reads 1.1 alike in any locale. The cast truncates, and the loop
                // stops above 1 because the Frame after the switch is the last; a count of 1 or
                // less runs only that frame.
                for (var frames = (int)(float.Parse(argument, CultureInfo.InvariantCulture) / Step); frames > 1; frames--)
                    Frame();
                break;
            case "screen":
                Show();
                break;
            default:
                // Key names are case-sensitive, so Home works and home gets the help text.
                if (Enum.TryParse(words[0], out KeyCode key))
                    Input.Press(key);
                else
                    Console.WriteLine("lines: Home, Return, type TEXT, click METHOD, select N, wait SECONDS, screen");
                break;
        }
        Frame();
    }

    // presses the button wired to that public method
    static void Click(string method)
    {
        // Any stops at the first live component declaring the public method, so only that one is
        // called.
        if (!Live().Any(component => Call(component, method, BindingFlags.Default)))
            Console.WriteLine("no button for " + method);
    }

    static void Show()
    {
        Console.WriteLine($"screen {Screen.width}x{Screen.height}{(Screen.fullScreen ? " full screen" : "")}; scenes: "
            + string.Join(", ", SceneManager.loaded.Select(s => s.name)));
        foreach (var component in Live())
            switch (component)
            {
                case Text text:
                    Console.WriteLine(text.text);
                    break;
                case TMP_InputField field:
                    Console.WriteLine($"{field.gameObject.name}: {field.text}");
                    break;
                case Canvas:
                    Console.WriteLine(component.gameObject.name + " open");
                    break;
            }
    }
}
