/*
 * Once at start, this sizes this object's GUITexture to a screen-relative rectangle and keeps the
 * result in defaultRect. The rectangle starts at 35% of the screen width and 5% of the height, is
 * 70% of the width wide, and is the full screen height tall.
 */
using System;
using UnityEngine;

[Serializable]
public class joy : MonoBehaviour
{
    private GUITexture gui2;
    private Rect defaultRect;

    public virtual void Start()
    {
        gui2 = (GUITexture)GetComponent(typeof(GUITexture));
        // pixelInset is a Rect struct, so each field is changed on a local copy and written back.
        // Each step re-reads the property, which keeps the earlier writes.
        var _pixelInset = gui2.pixelInset;
        float _x = Screen.width * (float)0.35;
        var _pixelInset1 = _pixelInset;
        float x = _x;
        _pixelInset1.x = x;
        Rect _pixelInset2 = _pixelInset1;
        var _pixelInset3 = _pixelInset2;
        gui2.pixelInset = _pixelInset3;
        var _pixelInset4 = gui2.pixelInset;
        float _y = Screen.height * (float)0.05;
        var _pixelInset5 = _pixelInset4;
        float y = _y;
        _pixelInset5.y = y;
        Rect _pixelInset6 = _pixelInset5;
        var _pixelInset7 = _pixelInset6;
        gui2.pixelInset = _pixelInset7;
        var _pixelInset8 = gui2.pixelInset;
        // On a 1280x720 screen, this gives x 448, y 36, width 896 and height 720.
        float _width = Screen.width * (float)0.7;
        var _pixelInset9 = _pixelInset8;
        float width = _width;
        _pixelInset9.width = width;
        Rect _pixelInset10 = _pixelInset9;
        var _pixelInset11 = _pixelInset10;
        gui2.pixelInset = _pixelInset11;
        var _pixelInset12 = gui2.pixelInset;
        int _height = Screen.height;
        var _pixelInset13 = _pixelInset12;
        float height = _height;
        _pixelInset13.height = height;
        Rect _pixelInset14 = _pixelInset13;
        var _pixelInset15 = _pixelInset14;
        gui2.pixelInset = _pixelInset15;
        // Reads back the final rectangle after all four writes, so defaultRect matches what is on
        // screen.
        defaultRect = gui2.pixelInset;
    }
    
    public virtual void Update()
    {
    }
}
