// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, recording what it draws, and the GUI assets (textures, styles, skins, GUITexture).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static readonly List<GuiItem> items = new List<GuiItem>();
        static readonly Stack<(Vector2 offset, Rect clip)> scrolls = new Stack<(Vector2, Rect)>();
        static bool clickUsed;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        internal static void BeginPass()
        {
            items.Clear();
            clickUsed = false;
        }

        /// <summary>Each OnGUI call starts with the identity matrix and no open scroll view.</summary>
        internal static void BeginCall()
        {
            matrix = Matrix4x4.identity;
            scrolls.Clear();
        }

        /// <summary>A rect in screen GUI coordinates: scroll offsets, then the matrix.</summary>
        static Rect ToScreen(Rect r)
        {
            Vector2 offset = scrolls.Count > 0 ? scrolls.Peek().offset : Vector2.zero;
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + offset.x, r.y + offset.y, 0f));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax + offset.x, r.yMax + offset.y, 0f));
            return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
        }

        static Rect Record(string kind, Rect position, string text, Texture image, GUIStyle style)
        {
            Rect r = ToScreen(position);
            items.Add(new GuiItem { Kind = kind, Rect = r, Text = text, Texture = image?.name, Style = style?.name });
            return r;
        }

        static bool Clicked(Rect r)
        {
            if (clickUsed || !Input.click.HasValue || !r.Contains(Input.click.Value) || (scrolls.Count > 0 && !scrolls.Peek().clip.Contains(Input.click.Value)))
            {
                return false;
            }
            clickUsed = true;
            return true;
        }

        /// <summary>
        /// Unity's buttons react to mouse events. Here each Button records an item and returns true
        /// only when its screen rect, and the clip rect of any open scroll view, contains the click
        /// the host set for the frame. Only the first such button in the pass returns true.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            return Clicked(Record("button", position, text, null, null));
        }

        public static bool Button(Rect position, Texture image)
        {
            return Clicked(Record("button", position, null, image, null));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Clicked(Record("button", position, text, null, style));
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Clicked(Record("button", position, null, image, style));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("label", position, text, null, style);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("texture", position, null, image, null);
        }

        /// <summary>
        /// The scroll position comes back exactly as passed in, since the stub has no scroll bars
        /// or dragging, whereas Unity returns the position as changed by user input.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Rect clip = Record("scroll", position, null, null, null);
            Vector2 outer = scrolls.Count > 0 ? scrolls.Peek().offset : Vector2.zero;
            scrolls.Push((outer + new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y), clip));
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            if (scrolls.Count > 0)
            {
                scrolls.Pop();
            }
        }
    }

    /// <summary>One thing the last OnGUI pass drew, its rect in screen GUI coordinates (y from the top).</summary>
    public class GuiItem
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public string Texture;
        public string Style;

        public override string ToString()
        {
            return Kind + " " + Rect + (Text != null ? " \"" + Text + "\"" : "") + (Texture != null ? " texture=" + Texture : "") + (Style != null ? " style=" + Style : "");
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUIStyle
    {
        public string name = "";
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIElement : Behaviour
    {
    }

    /// <summary>A screen texture: its pixelInset is a rect in screen pixels (y from the bottom).</summary>
    public sealed class GUITexture : GUIElement
    {
        public Rect pixelInset;
    }
}
