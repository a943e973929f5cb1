/// <summary>
/// Two skin categories, Play and Enemy, where Play is the zero default.
/// </summary>
public enum SKinEnum
{
	Play,
	Enemy
}
