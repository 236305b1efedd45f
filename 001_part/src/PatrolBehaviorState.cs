/*
 * Two serializable patrol states: moving toward the next patrol point, or waiting.
 */
using UnityEngine;

[System.Serializable]
public enum PatrolBehaviorState {MovingToNextPatrolPoint, WaitingForNextMove}
