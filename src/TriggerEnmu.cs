/// <summary>
/// Chooses between Collision and Trigger, where Collision is zero and the default.
/// </summary>
public enum TriggerEnmu
{
	Collision,
	Trigger
}
