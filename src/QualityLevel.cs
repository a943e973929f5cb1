/// <summary>
/// Three quality tiers, Low, Mid and High, numbered zero through two in order.
/// </summary>
public enum QualityLevel
{
	Low,
	Mid,
	High
}
