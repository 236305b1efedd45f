using System;

/// <summary>
/// The strafe script of EnemyArcher9i, under the name ArcherEnemyAI.fireBowTrue asks for.
/// </summary>
[Serializable]
public class Translate9 : Translate1
{
}
