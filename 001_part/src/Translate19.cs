using System;

/// <summary>
/// The strafe script of EnemyArcher1s9, under the name ArcherEnemyAI.fireBowTrue asks for.
/// </summary>
[Serializable]
public class Translate19 : Translate1
{
}
