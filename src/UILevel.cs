/// <summary>
/// UI level values in declared order Default, Top, Middle, so Middle is two.
/// </summary>
public enum UILevel
{
	Default,
	Top,
	Middle
}
