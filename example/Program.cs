// The host's part that Unity plays: registers the scenes, loads scene 0, runs fixed frames and takes typed
// commands (wait S, key K, touch PHASE X Y, click NAME, gui LABEL, seed N, show), one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each frame advances game time by this many seconds times Time.timeScale, so one second of
    /// waiting is 50 frames.
    /// </summary>
    public const float FrameLength = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        // Reading stops once a script has quit the application or standard input ends; most
        // commands reply with an empty string.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Command(line));
    }

    public static void Start()
    {
        // Registration must come first, since Load(0) builds scene 0 from the registered list; the
        // frame after it runs the new scene's Awake and Start.
        Scenes.Register();
        Engine.Load(0);
        Engine.Frame(FrameLength);
    }

    public static string Command(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm and a blank line does nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Math.Round rounds halves to even: wait 0.5 gives 25 frames, but wait 0.01 gives
                // 0.5 and so no frame at all. The loop also ends early once the application quits.
                for (int i = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FrameLength); i > 0 && !Engine.quit; i--)
                    Engine.Frame(FrameLength);
                return "";
            case "key":
                // Enum.Parse is case-sensitive and throws on a name KeyCode lacks; the key counts
                // as pressed for this one frame only.
                Step(null, null, Enum.Parse<KeyCode>(argument));
                return "";
            case "touch":
                // Needs four words: a TouchPhase name, then x and y.
                var touch = new Touch { phase = Enum.Parse<TouchPhase>(argument), position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) };
                Step(null, touch);
                return "";
            case "click":
                // Find sees only active objects, so a button in a hidden panel is reported as not
                // on screen; OnClick goes to every script on the object, then one frame runs.
                var target = GameObject.Find(argument);
                if (target == null) return argument + " is not on screen\n";
                target.SendMessage("OnClick");
                Step();
                return "";
            case "gui":
                Step(argument);
                return "";
            case "seed":
                UnityEngine.Random.InitState(int.Parse(argument));
                return "";
            case "show":
                return Show();
        }
        return "unknown command: " + words[0] + "\n";
    }

    // One frame of input; when it loads a level, the new scene's first frame follows, as a player sees it.
    static void Step(string guiButton = null, Touch? touch = null, params KeyCode[] keys)
    {
        // Loading a level replaces every object, so a different first object means this frame
        // loaded one.
        var scene = Engine.objects[0];
        Engine.Frame(FrameLength, guiButton, touch, keys);
        if (Engine.objects[0] != scene) Engine.Frame(FrameLength);
    }

    static string Show()
    {
        var text = new StringBuilder();
        text.AppendLine($"scene {Application.loadedLevel} {Application.loadedLevelName}, time scale {Time.timeScale}");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            // Panels are recognised by name alone: a name that starts or ends with Container, or
            // the tutorial's Tooltip.
            if (o.name.StartsWith("Container") || o.name.EndsWith("Container") || o.name == "Tooltip")
                text.AppendLine("panel " + o.name);
            var level = o.GetComponent<GameLevelButton>();
            var button = o.GetComponent<UIButton>();
            if (level != null)
                text.AppendLine($"  button {o.name}: \"{o.transform.GetComponentInChildren<UILabel>().text}\" {o.transform.GetComponentInChildren<UITexture>().mainTexture?.name ?? "no texture"}");
            else if (button != null)
                text.AppendLine($"  button {o.name}: {button.defaultColor}");
            else if (o.transform.GetComponents<MonoBehaviour>().Any(b => b.GetType().Name.EndsWith("Click")))
                text.AppendLine("  button " + o.name);
        }
        var background = GameObject.Find("Background")?.GetComponent<GUITexture>();
        if (background != null) text.AppendLine("background " + background.texture.name);
        var board = GameObject.Find("Board")?.GetComponent<Board>();
        var actor = GameObject.Find("Captain")?.GetComponent<Actor>();
        text.AppendLine($"ReachedLevel {PlayerPrefs.GetInt("ReachedLevel")}, sound {PlayerPrefs.GetInt("sound")}");
        // The menu has no board or captain, so its report ends after the saved settings.
        if (board == null || actor == null) return text.ToString();
        Vector3 p = actor.transform.position;
        for (int y = board.Height - 1; y >= 0; y--)
        {
            for (int x = 0; x < board.Width; x++)
            {
                // The column is rounded, but any row within one unit counts, so a captain at y 1.6
                // marks both row 1 and row 2.
                bool isActor = x == Mathf.RoundToInt(p.x) && Math.Abs(y - p.y) < 1;
                bool falling = board.Shapes.Any(s => Mathf.RoundToInt(s.position.x) == x && Mathf.RoundToInt(s.position.y) == y);
                // Captain wins over a falling block, which wins over a filled grid cell.
                text.Append(isActor ? 'A' : falling ? '@' : board.BoardArray[x, y] == 1 ? '#' : '.');
            }
            text.AppendLine();
        }
        var animator = actor.GetComponent<Animator>();
        text.AppendLine($"captain at {p}, walking {actor.walk.direction} at {actor.walk.WalkSpeed}, falling {actor.IsFalling}, climbing {actor.IsClimbing}, standing still {actor.IsStandStill}");
        text.AppendLine("animator " + string.Join(", ", new[] { "Falling", "Climbing", "StandStill", "Win", "Die" }.Select(b => b + " " + animator.GetBool(b))));
        return text.ToString();
    }
}
