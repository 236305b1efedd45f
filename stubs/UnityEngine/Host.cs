// Stand-in for the Unity engine (UnityEngine): the host side that the example and the tests drive the engine through.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Every log, sound and ad line goes here.</summary>
        public static Action<string> Output = Console.WriteLine;

        /// <summary>Destroys every object, clears prefabs, prefs, input, GUI records, timers and coroutines; time, level, platform and screen back to their start. Scene builders stay registered.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Advertisements.AdStandIns.Reset();
            PlayerPrefs.DeleteAll();
            Input.Reset();
            GUI.BeginPass();
            GUI.matrix = Matrix4x4.identity;
            Time.Reset();
            AudioListener.volume = 1;
            Application.loadedLevel = 0;
            Application.platform = RuntimePlatform.Android;
            SetScreen(1280, 720);
        }

        public static void RegisterScene(int buildIndex, Action build)
        {
            Engine.scenes[buildIndex] = build;
        }

        /// <summary>Loads now: destroys the objects not kept by DontDestroyOnLoad, sets loadedLevel and runs the builder.</summary>
        public static void LoadScene(int buildIndex)
        {
            Engine.LoadScene(buildIndex);
        }

        public static void Frame(float seconds = 1f / 60f)
        {
            Engine.Frame(seconds);
        }

        /// <summary>Frames of 1/60 s until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60f); i < n; i++)
            {
                Engine.Frame(1f / 60f);
            }
        }

        /// <summary>GetKeyDown and GetKey are true during the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.pressedNext.Add(key);
        }

        /// <summary>A touch for the next frame only, at a screen point (y from the bottom); it also moves the mouse there.</summary>
        public static void Touch(float x, float y, TouchPhase phase = TouchPhase.Began, Vector2 delta = default)
        {
            Input.touchesNext.Add(new Touch { position = new Vector2(x, y), deltaPosition = delta, phase = phase });
            Input.mousePosition = new Vector3(x, y, 0f);
        }

        /// <summary>A GUI click for the next frame at a GUI point (y from the top): the first GUI.Button containing it returns true, and GetMouseButtonDown(0) is true.</summary>
        public static void Click(float x, float y)
        {
            Input.clickNext = new Vector2(x, y);
            Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static RuntimePlatform Platform
        {
            get { return Application.platform; }
            set { Application.platform = value; }
        }

        /// <summary>Keeps the object and its children out of the scene: not found, not run, only instantiated (the copy is live).</summary>
        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
        }

        /// <summary>What the last OnGUI pass drew, in order.</summary>
        public static List<GuiItem> Gui
        {
            get { return GUI.items; }
        }
    }
}
