/*
 * Haptic feedback kinds: selection, success, warning, failure and three impact strengths.
 */
namespace MoreMountains.NiceVibrations
{
	public enum HapticTypes
	{
		Selection,
		Success,
		Warning,
		Failure,
		LightImpact,
		MediumImpact,
		HeavyImpact
	}
}
