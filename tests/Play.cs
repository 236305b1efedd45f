// Drives the game the way a player does, through the example's scene builders and the stand-in engine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Play
{
    public static readonly List<string> Log = new List<string>();

    /// <summary>A fresh engine at the splash, its output kept in Log.</summary>
    public static void Start(bool editor = false)
    {
        Log.Clear();
        Host.Output = Log.Add;
        Scenes.Start(editor);
    }

    /// <summary>A fresh engine with the scenes registered and none loaded, for a scene made in a test.</summary>
    public static void Fresh()
    {
        Log.Clear();
        Host.Output = Log.Add;
        Host.Reset();
        Scenes.Register();
    }

    /// <summary>From the splash to the menu.</summary>
    public static void Menu(bool editor = false)
    {
        Start(editor);
        Host.Run(4);
    }

    public static GuiItem Item(string text)
    {
        return Host.Gui.FirstOrDefault(i => i.Text == text);
    }

    /// <summary>Clicks the centre of what the last GUI pass drew with that text, or of a rect.</summary>
    public static void Click(string text)
    {
        Click(Item(text).Rect);
    }

    public static void Click(Rect r)
    {
        Host.Click(r.x + r.width / 2, r.y + r.height / 2);
        Host.Frame();
    }

    /// <summary>Clicks the last button the GUI drew with that style (the game's image buttons have no text).</summary>
    public static void Tap(string style)
    {
        Click(Host.Gui.Last(i => i.Kind == "button" && i.Style == style).Rect);
    }

    /// <summary>A tap on the fire area (bottom right); the shot is resolved the frame after.</summary>
    public static void Release()
    {
        Host.Touch(1100, 100);
        Host.Run(0.1f);
    }

    /// <summary>Into the level of checkpoint n through the menu's buttons, with level n opened in the prefs.</summary>
    public static void Level(int n, bool editor = false)
    {
        Menu(editor);
        PlayerPrefs.SetString("LEVEL" + n, "true");
        Click("Levels");
        Click("Level " + n);
        Host.Frame();
    }

    /// <summary>Into practice at a distance ("30m", "50m", "100m", "Moving") through the menu's buttons.</summary>
    public static void Practice(string distance, bool editor = false)
    {
        Menu(editor);
        Click("Practice");
        Click(distance);
        Host.Frame();
    }
}
