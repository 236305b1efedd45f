// Stand-in for the Standard Assets on-screen touch stick (Joystick): a GUITexture area whose touch gives a -1..1 position.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    /// <summary>
    /// The first live touch inside the GUITexture's pixelInset (screen pixels), as its offset from
    /// the inset's centre over half the inset's size, clamped to -1..1; zero when disabled, without
    /// a GUITexture or without such a touch.
    /// </summary>
    public Vector2 position
    {
        get
        {
            GUITexture gui = GetComponent<GUITexture>();
            if (!enabled || gui == null)
            {
                return Vector2.zero;
            }
            Rect inset = gui.pixelInset;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled || !inset.Contains(touch.position))
                {
                    continue;
                }
                return new Vector2(
                    Mathf.Clamp((touch.position.x - inset.x) / (inset.width / 2f) - 1f, -1f, 1f),
                    Mathf.Clamp((touch.position.y - inset.y) / (inset.height / 2f) - 1f, -1f, 1f));
            }
            return Vector2.zero;
        }
    }

    public void Disable()
    {
        enabled = false;
    }
}
