// The start: loads the splash scene and runs frames of 1/60 s, driven by the player's input typed as lines.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Lines: "wait S" runs S seconds; "key K" presses KeyCode K, "touch X Y" taps a screen point (y
    /// from the bottom), "click X Y" clicks a GUI point (y from the top), each for one frame;
    /// "touch X Y S" holds the touch for S seconds; "screen" prints what the last GUI pass drew;
    /// "quit" or the end of input ends the run.
    /// "--editor" runs as the editor, where the scripts read the keyboard instead of touches.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Start(Array.IndexOf(args, "--editor") >= 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
            {
                continue;
            }
            Host.Output("> " + line.Trim());
            switch (w[0])
            {
                case "wait":
                    Host.Run(Number(w[1]));
                    break;
                case "key":
                    Host.PressKey(Enum.Parse<KeyCode>(w[1], true));
                    Host.Frame();
                    break;
                case "touch":
                    Touch(Number(w[1]), Number(w[2]), w.Length > 3 ? Number(w[3]) : 0f);
                    break;
                case "click":
                    Host.Click(Number(w[1]), Number(w[2]));
                    Host.Frame();
                    break;
                case "screen":
                    Host.Gui.ForEach(item => Host.Output("  " + item));
                    break;
                case "quit":
                    return;
                default:
                    Host.Output("unknown command (wait S, key K, touch X Y [S], click X Y, screen, quit)");
                    break;
            }
        }
    }

    /// <summary>A touch at a screen point held for that long in frames of 1/60 s (one frame at least): Began, then Stationary.</summary>
    public static void Touch(float x, float y, float seconds)
    {
        for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds * 60f)); i < n; i++)
        {
            Host.Touch(x, y, i == 0 ? TouchPhase.Began : TouchPhase.Stationary);
            Host.Frame();
        }
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
