/*
 * Same two patrol states as PatrolBehaviorState, but a distinct type needing casts.
 */
using UnityEngine;

[System.Serializable]
public enum PatrolBehaviorState1 {MovingToNextPatrolPoint, WaitingForNextMove}
