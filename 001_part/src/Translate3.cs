using System;

/// <summary>
/// The strafe script of EnemyArcher3c, under the name ArcherEnemyAI.fireBowTrue asks for.
/// </summary>
[Serializable]
public class Translate3 : Translate1
{
}
