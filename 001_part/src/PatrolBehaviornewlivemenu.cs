/// <summary>
/// The name EnemyNormal10 uses for the patrol loop PatrolBehaviornew.
/// </summary>
[System.Serializable]
public class PatrolBehaviornewlivemenu : PatrolBehaviornew
{
}
