/*
 * Builds the scene once through GameScene.Build, then reads commands from standard input until
 * input ends or Application.Quit is called. Each command sets an input axis, presses a key,
 * advances time, or invokes a public parameterless method on a named object's behaviours. An
 * exception from a command is printed as an error and does not end the loop. After every command,
 * failed or not, one status line shows the time, the player's position and state, saved counts,
 * each side's zombie lives, the wave flags and which panels are active.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Plays the engine's part: builds the scene, turns typed commands into UI clicks, joystick axes,
// key presses and frames, and prints what a player would see after each one.
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        string line;
        // QuitCalled is tested before reading, so no further line is read once a command has
        // called Application.Quit.
        while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped and print no status line.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try
            {
                Command(words);
            }
            catch (Exception e)
            {
                // MethodInfo.Invoke wraps whatever a clicked method throws in a
                // TargetInvocationException, so the inner exception's message is shown instead of
                // the wrapper's.
                Console.WriteLine("error: " + ((e as TargetInvocationException)?.InnerException ?? e).Message);
            }
            Console.WriteLine(Status());
        }
        if (Host.QuitCalled) Console.WriteLine("Application.Quit was called: the game ends.");
    }

    static void Command(string[] words)
    {
        // The axis, key and wait forms are tested before the generic two-word case, so "wait 1.5"
        // always runs time and never clicks a method on an object named "wait".
        if (words.Length == 3 && words[0] == "axis")
        {
            // InvariantCulture makes "0.5" parse the same on any machine; a bad number throws
            // FormatException, which Main prints as an error.
            Host.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
        }
        else if (words.Length == 2 && words[0] == "key")
        {
            // The key is down for one frame; the next frame shows what the scene made of it.
            Host.PressKey(Enum.Parse<KeyCode>(words[1]));
            Host.Frame();
            Host.Frame();
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words.Length == 2)
        {
            // A UI click: the named public method on the object's behaviours.
            var target = Host.Objects.FirstOrDefault(o => o.name == words[0]) ?? throw new ArgumentException("no object " + words[0]);
            // Every behaviour on the object that has a public parameterless method of that name is
            // called, so two such components both run.
            var calls = target.GetComponents<MonoBehaviour>()
                .Select(b => (b, m: b.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes)))
                .Where(c => c.m != null).ToList();
            if (calls.Count == 0) throw new ArgumentException($"no method {words[1]} on {words[0]}");
            calls.ForEach(c => c.m.Invoke(c.b, null));
        }
        else
        {
            throw new ArgumentException("unknown command: " + string.Join(' ', words));
        }
    }

    /// <summary>
    /// When no object is named Player, player?. gives null, and the position field prints empty.
    /// </summary>
    static string Status()
    {
        var player = Host.Objects.FirstOrDefault(o => o.name == "Player");
        // Lists zombieLife for each live object with the tag, in Host.Objects order; for example,
        // two left zombies give "[5, 3]".
        string Lives<T>(string tag, Func<T, int> life) =>
            "[" + string.Join(", ", Host.Objects.Where(o => o.tag == tag).Select(o => life(o.GetComponent<T>()))) + "]";
        string Shows(string name) => Host.Objects.Any(o => o.name == name && o.activeSelf) ? "shown" : "hidden";
        return string.Format(CultureInfo.InvariantCulture,
            "t={0:F2}s player x={1:F2} facing={2} health={3} | coins={4} kits={5} | left zombies {6} right zombies {7} | LeftClear={8} RightClear={9} passed={10} | popup {11}, not-enough toast {12}, success toast {13}",
            Time.time, player?.transform.position.x, PlayerScript2.playerFace, PlayerScript2.PlayerHealth,
            PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("TotalHealthKit"),
            Lives<ZombieCharacterstics>("leftzombieGrade_A", z => z.zombieLife), Lives<ZombieCharactersticsRight>("rightzombieGrade_A", z => z.zombieLife),
            leftZombieGenerator.LeftClear, rightZombieGenerator.RightClear, zombieFinishCount.misssionPassedCondition,
            Shows("ExitPopup"), Shows("NotEnoughCoinToast"), Shows("SuccessToast"));
    }
}
