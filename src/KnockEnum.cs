public enum KnockEnum
{
	/// <summary>
	/// Lower-case names; the set has exactly two members.
	/// </summary>
	five,
	seven
}
