/// <summary>
/// A bird of EnemyGenerate.GenBird; it flies as a zombie moves.
/// </summary>
public class Bird : zombieMove
{
}
