// The example host: does the part of Unity that the scripts need here. It builds the scenes "Menu" and
// "Game Screen" in code, runs frames, takes one typed command a line and prints the scene after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    const string Usage = "commands: frames N [deltaTime=SECONDS] [AXIS=VALUE ...] [BUTTON ...] | click METHOD | put NAME X Y Z | add NAME SCRIPT X Y Z | select NAME";
    /// <summary>
    /// Behaviours already sent Start, so each gets Start once, in its first frame; entries stay
    /// after their objects are destroyed.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Main stops reading commands and printing once this is set, and the tests read it to see that
    /// the game quit.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// The static constructor hooks the engine's events before Host is first used, so a script's
    /// SceneManager.LoadScene runs Load and its Application.Quit sets quit.
    /// </summary>
    static Host()
    {
        SceneManager.loadingScene += Load;
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        Load("Menu");
        Print();
        string line;
        // The loop runs until input ends or the game quits, and the scene is printed after each
        // command unless it quit.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception)
            {
                Console.WriteLine(Usage);
            }
            if (!quit)
            {
                Print();
            }
        }
    }

    /// <summary>Replaces the scene's objects with those of "Menu" or "Game Screen", as they stand in the editor.</summary>
    public static void Load(string scene)
    {
        // Destroy only marks objects, so EndFrame runs straight after it to remove them. Otherwise
        // the old scene would still be live during the new scene's first frame.
        foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
        {
            Object.Destroy(gameObject);
        }
        Object.EndFrame();
        // Any scene name other than "Menu" builds the game screen.
        if (scene == "Menu")
        {
            var menu = Make("Menu", 0, 0, 0).AddComponent<menuScript>();
            menu.quitMenu = Make("QuitMenu", 0, 0, 0).AddComponent<Canvas>();
            menu.controlsMenu = Make("ControlsMenu", 0, 0, 0).AddComponent<Canvas>();
            menu.startText = Make("Start", 0, 1, 0).AddComponent<Button>();
            menu.controlsText = Make("Controls", 0, 0, 0).AddComponent<Button>();
            menu.exitText = Make("Exit", 0, -1, 0).AddComponent<Button>();
        }
        else
        {
            GameScreen();
        }
        // The player sees a scene after its first frame.
        Frames(1, new string[0]);
    }

    /// <summary>The claw has no chain of links here, so the grip sits at the carriage.</summary>
    static void GameScreen()
    {
        GameObject cube = Make("Cube", 0, 5, 0);
        cube.AddComponent<Cube>();
        cube.AddComponent<hook>();
        Make("Hole", 4, -2.5f, 4).AddComponent<Hole>();
        // i - 3.5 spaces the prizes one unit apart along x, so Prize1 is at -2.5 and Prize6 at
        // 2.5, all on the floor at y -2.5.
        for (int i = 1; i <= 6; i++)
        {
            GameObject prize = Make("Prize" + i, i - 3.5f, -2.5f, -1);
            prize.AddComponent<Collider>();
            prize.AddComponent<Rigidbody>();
        }
        GameObject credits = Make("Credits", 0, 6, 4.5f);
        credits.AddComponent<TextMesh>();
        credits.AddComponent<Credits>();
        Make("Main Camera", 0, 3, -12).AddComponent<Camera>().refref = Make("Machine", 0, 0, 0);
        var game = Make("Game", 0, 0, 0).AddComponent<gameScript>();
        game.WinScreen = Make("WinScreen", 0, 0, 0).AddComponent<Canvas>();
        game.LoseScreen = Make("LoseScreen", 0, 0, 0).AddComponent<Canvas>();
    }

    /// <summary>
    /// The GameObject constructor puts each object into the live scene at once, with a Transform as
    /// its first component.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    /// <summary>
    /// First throws InvalidOperationException when no live object has the name, and the tests use
    /// that to prove an object left the scene. If several share the name, the earliest one made
    /// wins.
    /// </summary>
    public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>().First(gameObject => gameObject.name == name);

    /// <summary>Each frame, with those axes and buttons held: Start once on each new behaviour, then FixedUpdate on all
    /// once per physics step of 0.02 s in the frame, then Update on all; destroyed objects go at the frame's end.</summary>
    static void Frames(int count, IEnumerable<string> held)
    {
        // A word with one '=' sets that axis, and any other word holds that button.
        // "deltaTime=..." also lands in axes and is taken out below.
        foreach (string input in held)
        {
            string[] axis = input.Split('=');
            if (axis.Length == 2)
            {
                Input.axes[axis[0]] = Number(axis[1]);
            }
            else
            {
                Input.buttons.Add(input);
            }
        }
        // deltaTime is removed so it never reads as an axis. Without it a frame lasts 0.02 s.
        Time.deltaTime = Input.axes.Remove("deltaTime", out float frame) ? frame : 0.02f;
        // This is the number of physics steps per frame, rounded. For example, deltaTime 0.06
        // gives 3 FixedUpdate calls and 0.005 gives none.
        int steps = (int)MathF.Round(Time.deltaTime / 0.02f);
        string[] messages = new[] { "Start" }.Concat(Enumerable.Repeat("FixedUpdate", steps)).Append("Update").ToArray();
        for (int i = 0; i < count; i++)
        {
            foreach (string message in messages)
            {
                // Behaviours are looked up again for each message. One added mid-frame therefore
                // gets that frame's later messages before its Start in the next frame.
                foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                {
                    // started.Add is true only the first time, which limits Start. Enabled is
                    // never checked, so disabled behaviours get every message too.
                    if (message != "Start" || started.Add(behaviour))
                    {
                        Send(behaviour, message);
                    }
                }
            }
            // Objects destroyed during the frame leave only here, so they still get the rest of
            // the frame's messages.
            Object.EndFrame();
        }
        // Held input lasts only for this command's frames.
        Input.axes.Clear();
        Input.buttons.Clear();
    }

    /// <summary>
    /// A behaviour without the named instance method is skipped. A name with overloads makes
    /// GetMethod throw AmbiguousMatchException.
    /// </summary>
    static void Send(MonoBehaviour behaviour, string message) =>
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);

    /// <summary>
    /// Reads x, y and z from three words starting at first; too few words throw
    /// IndexOutOfRangeException.
    /// </summary>
    static Vector3 At(string[] words, int first) =>
        new Vector3(Number(words[first]), Number(words[first + 1]), Number(words[first + 2]));

    /// <summary>
    /// The invariant culture makes '.' the decimal point whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Run(string line)
    {
        // Runs of spaces count as one. An empty line leaves words empty, so words[0] throws.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "frames":
                Frames(int.Parse(words[1]), words.Skip(2));
                break;
            case "click":
                // What a UI button's OnClick does.
                foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b is menuScript || b is gameScript))
                {
                    // This GetMethod finds public methods only. For a name the script lacks it
                    // returns null, and Invoke then throws, which Main reports as usage.
                    behaviour.GetType().GetMethod(words[1]).Invoke(behaviour, null);
                }
                break;
            case "put":
                Find(words[1]).transform.position = At(words, 2);
                break;
            case "add":
                // The script type is looked up by full name in the assembly that holds Cube,
                // throwing TypeLoadException when absent. The new behaviour gets Start on the next
                // frame.
                Make(words[1], 0, 0, 0).AddComponent(typeof(Cube).Assembly.GetType(words[2], true)).transform.position = At(words, 3);
                break;
            case "select":
                GameObject selected = Find(words[1]);
                // Sends OnDrawGizmosSelected to every behaviour on the named object, and each
                // gizmo prints as a line.
                foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.gameObject == selected))
                {
                    Send(behaviour, "OnDrawGizmosSelected");
                }
                break;
            default:
                // Unknown commands throw so that Main prints the usage.
                throw new ArgumentException(words[0]);
        }
    }

    /// <summary>A line an object: name, position, rotation, and what it shows.</summary>
    static void Print()
    {
        foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
        {
            string line = $"{gameObject.name} at {gameObject.transform.position} turned {gameObject.transform.rotation.eulerAngles}";
            if (gameObject.GetComponent<TextMesh>() is TextMesh text)
            {
                line += $" text \"{text.text}\"";
            }
            // The cast lets ?? join Canvas and Button. An object with both reports its canvas.
            if (((Behaviour)gameObject.GetComponent<Canvas>() ?? gameObject.GetComponent<Button>()) is Behaviour shown)
            {
                line += shown.enabled ? " enabled" : " disabled";
            }
            if (gameObject.GetComponent<Rigidbody>() is Rigidbody body)
            {
                line += $" velocity {body.velocity}";
            }
            Console.WriteLine(line);
        }
        Console.WriteLine();
    }
}
