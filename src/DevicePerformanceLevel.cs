/// <summary>
/// Three device performance tiers, Low, Mid and High, valued zero to two.
/// </summary>
public enum DevicePerformanceLevel
{
	Low,
	Mid,
	High
}
