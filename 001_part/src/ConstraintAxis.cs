/*
 * Serializable enum naming the three coordinate axes: X, Y and Z.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis {X, Y, Z}
