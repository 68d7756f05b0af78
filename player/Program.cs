// The start. Unity is not rebuilt: this console program does the engine's part. It loads scene 0,
// then takes one command a line from standard input until the input ends:
//   wait S                          run S seconds of frames
//   touch none|left|right|both      hold touches until changed
//   tap NAME                        press the named button, then run its frame
//   show                            print the screen as text, as it is first drawn after a load
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Commands.Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (line.Trim().Length > 0) {
                Console.WriteLine("> " + line.Trim());
                Commands.Execute(line);
            }
        }
    }
}

public static class Commands
{
    /// <summary>A fresh engine at scene 0, with the settings saved in the given file (null: in memory).</summary>
    public static void Start(string prefsFile)
    {
        Scenes.Register();
        PlayerPrefs.Load(prefsFile);
        Engine.Start(0);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0]) {
        case "wait":
            for (int i = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) * 50); i > 0; i--) {
                Engine.Frame();
            }
            break;
        case "touch":
            Input.touches = new[] { ("left", 0.25f), ("right", 0.75f) }.Where(t => arg == t.Item1 || arg == "both")
                .Select(t => new Touch { position = new Vector2(Screen.width * t.Item2, Screen.height / 2) }).ToArray();
            break;
        case "tap":
            Engine.Starts();
            Button button = Engine.Objects.Where(o => o.name == arg).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
            if (button == null) {
                Console.WriteLine("No button " + arg + " on the screen");
            } else if (!TakesTap(button)) {
                Console.WriteLine(arg + " takes no tap");
            } else {
                button.onClick();
            }
            Engine.Frame();
            break;
        case "show":
            if (!Engine.Drawn) {
                Engine.Frame();
            }
            Show();
            break;
        default:
            Console.WriteLine("Commands: wait S, touch none|left|right|both, tap NAME, show");
            break;
        }
    }

    /// <summary>A button takes a tap while enabled and, where the scene has an input module, while that is on.</summary>
    private static bool TakesTap(Button button) =>
        button.enabled && Engine.Objects.Select(o => o.GetComponent<StandaloneInputModule>()).FirstOrDefault(m => m != null)?.enabled != false;

    private static void Show()
    {
        Console.WriteLine("Scene " + Engine.Scene);
        foreach (GameObject o in Engine.Objects) {
            Text text = o.GetComponent<Text>();
            Button button = o.GetComponent<Button>();
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            if (text != null) {
                Console.WriteLine("  text " + o.name + ": " + text.text.Replace("\n", " "));
            }
            if (button != null) {
                Console.WriteLine("  button " + o.name + (button.image.color.Equals(Color.grey) ? " (grey)" : string.Empty) +
                    (TakesTap(button) ? string.Empty : " (takes no tap)"));
            }
            if (sprite?.enabled == true || o.GetComponent<BoxCollider2D>() != null) {
                Console.WriteLine("  " + o.name + " at " + o.transform.position + (sprite?.sprite ? " wearing " + sprite.sprite.name : string.Empty));
            }
        }
    }
}
