/*
 * Declares a component with no fields, methods or behaviour.
 */
using UnityEngine;

public class trailControl : MonoBehaviour {
} // class
