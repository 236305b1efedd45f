using System;

/// <summary>
/// The strafe script of EnemyArcher4d, under the name ArcherEnemyAI.fireBowTrue asks for.
/// </summary>
[Serializable]
public class Translate4 : Translate1
{
}
