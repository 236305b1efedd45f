/*
 * Two serializable AI states, idle (value 0) and Scared (value 1).
 */
using UnityEngine;

[System.Serializable]
public enum AIStatus
{
	idle,
	Scared
}
