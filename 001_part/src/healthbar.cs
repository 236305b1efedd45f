/*
 * Each GUI pass, this draws a health bar and its outline near the top-left of the screen, sized as
 * fractions of the screen. In menu states 4, 5 and 6, Update also projects a point above this
 * object into screen coordinates and stores it in left and top.
 */
using System;
using UnityEngine;

[Serializable]
public class healthbar : MonoBehaviour
{
    public Texture healthBar;
    public Texture healthBarOutline;
    public GameObject mainCam;
    private int healthBarWidth;
    private int healthBarHeight;
    private float left;
    private float top;
    private Vector3 healthBarScreenPosition;
    [NonSerialized]
    public static bool blink;
    public GameObject target;
    public float healthPercent;

    public healthbar()
    {
        healthBarWidth = 50;
        healthBarHeight = 5;
    }
    
    public virtual void Start()
    {
        blink = false;
    }
    
    public virtual void Update()
    {
        if (SelectionMenuControl.count == 4 || SelectionMenuControl.count == 5 || SelectionMenuControl.count == 6)
        {
            var _target = this.gameObject;
            target = _target;
            // The offset is the object's world-space height taken from lossyScale.y, so the point
            // sits one object-height above its pivot.
            Vector3 worldPosition = target.transform.position + new Vector3(0, target.transform.lossyScale.y, 0);
            healthBarScreenPosition = Camera.main.WorldToScreenPoint(worldPosition);
            // healthBarWidth / 2 is integer division: 50 gives 25, and the height of 5 gives 2.
            left = healthBarScreenPosition.x - healthBarWidth / 2;
            // GUI coordinates grow downward from the top, so the screen y is subtracted from
            // Screen.height.
            top = Screen.height - (healthBarScreenPosition.y + healthBarHeight / 2) ;
        }
    }
    
    public virtual void OnGUI()
    {
        // On a 1920x1080 screen, the bar is about 211 by 43 pixels at (298, 73). The outline drawn
        // next is 384 by 66 at (288, 65), so it is painted over the bar.
        GUI.DrawTexture(new Rect(Screen.width * 0.155f, Screen.height * 0.068f, Screen.width * 0.11f, Screen.height * 0.04f), healthBar);
        GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.06f, Screen.width * 0.2f, Screen.height * 0.061f), healthBarOutline);
    }
}
