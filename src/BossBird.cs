/// <summary>
/// A bird that the boss sends from its birdPos (EnemyGenerate.Bird4Boss); it flies as a zombie moves.
/// </summary>
public class BossBird : zombieMove
{
}
