/// <summary>
/// The name FireButton and ArcherEnemyAI use for stickToEnemy, which keeps the string hand on its
/// target.
/// </summary>
[System.Serializable]
public class stickTo : stickToEnemy {
}
