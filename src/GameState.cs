public enum GameState
{
	Main,
	Play,
	Settlement
}
