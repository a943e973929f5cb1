/// <summary>
/// Two level kinds, Cube and Soil, with values zero and one.
/// </summary>
public enum LevelEnum
{
	Cube,
	Soil
}
