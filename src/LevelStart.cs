/// <summary>
/// Level state values: Start is zero and the default, followed by Win and Lose.
/// </summary>
public enum LevelStart
{
	Start,
	Win,
	Lose
}
