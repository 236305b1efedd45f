using System;

/// <summary>
/// The strafe script of EnemyArcher8h, under the name ArcherEnemyAI.fireBowTrue asks for.
/// </summary>
[Serializable]
public class Translate8 : Translate1
{
}
