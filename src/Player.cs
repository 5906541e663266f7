/// <summary>
/// The player's level, which starts at 1, and total equipment score.
/// </summary>
public class Player
{
	public int EuqipTotalScore;
	public int iLevel = 1;
}
