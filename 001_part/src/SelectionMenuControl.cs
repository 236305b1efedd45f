using System;
using UnityEngine;

/// <summary>
/// Named only by healthbar, which reads its count.
/// </summary>
[Serializable]
public class SelectionMenuControl : MonoBehaviour
{
    [NonSerialized]
    public static int count;
}
