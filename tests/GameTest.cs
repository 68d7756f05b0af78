using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine at scene 0 with empty PlayerPrefs, and drives the game
/// through the player's commands; what the scripts and stand-ins print is kept in Printed.
/// </summary>
public abstract class GameTest
{
    private readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(printed);
        Commands.Start(null);
    }

    protected string Printed => printed.ToString();

    protected static void Run(params string[] lines) => Commands.Run(lines);

    protected static T Find<T>() where T : class => Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    protected static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    protected static string TextOf(string name) => Named(name).GetComponent<Text>().text;

    protected static int Count(string tag) => Engine.Objects.Count(o => o.tag == tag);

    /// <summary>Runs frames until the round is over, for at most the given seconds.</summary>
    protected static Game WaitForCrash(float seconds = 20f)
    {
        Game game = Find<Game>();
        for (int i = 0; i < seconds * 50 && !game.finished; i++) {
            Run("wait 0.02");
        }
        return game;
    }

    /// <summary>Steers each hoverboard toward the gap of the next gate ahead of it, as a player would.</summary>
    protected static void Steer(float seconds, Action eachFrame = null)
    {
        for (int i = 0; i < seconds * 50; i++) {
            bool left = Below("hover1"), right = Below("hover2");
            Run("touch " + (left && right ? "both" : left ? "left" : right ? "right" : "none"), "wait 0.02");
            eachFrame?.Invoke();
        }
        Run("touch none");
    }

    private static bool Below(string board)
    {
        GameObject b = Named(board);
        return b != null && b.transform.position.y < Engine.Objects
            .Where(o => o.GetComponent<BoxCollider2D>()?.isTrigger == true && o.transform.position.x > b.transform.position.x - 0.5f)
            .OrderBy(o => o.transform.position.x).Select(o => o.transform.position.y).FirstOrDefault();
    }
}
