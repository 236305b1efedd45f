// Stand-in for the Unity engine (UnityEngine): Input (keys, axes, touches, mouse) as the host sets it for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0, Mouse1, Mouse2
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressedNext = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<Touch> touchesNext = new List<Touch>();
        internal static Touch[] current = new Touch[0];
        internal static Vector2? clickNext, click;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key) || pressed.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // An axis name that was never set gives 0 here, and no smoothing is applied. Unity
            // throws for an axis not set up in the input manager.
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        public static int touchCount
        {
            get { return current.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])current.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return current[index];
        }

        internal static void BeginFrame()
        {
            pressed.UnionWith(pressedNext);
            pressedNext.Clear();
            current = touchesNext.ToArray();
            touchesNext.Clear();
            click = clickNext;
            clickNext = null;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            current = new Touch[0];
            click = null;
        }

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            EndFrame();
            pressedNext.Clear();
            touchesNext.Clear();
            clickNext = null;
            mousePosition = Vector3.zero;
        }
    }
}
