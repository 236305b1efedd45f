using System;

/// <summary>
/// The strafe script of EnemyArcher1r8, under the name ArcherEnemyAI.fireBowTrue asks for.
/// </summary>
[Serializable]
public class Translate18 : Translate1
{
}
