/*
 * Same patrol states again as a separate type; numeric values match (0, 1).
 */
using UnityEngine;

[System.Serializable]
public enum PatrolBehaviorState2 {MovingToNextPatrolPoint, WaitingForNextMove}
