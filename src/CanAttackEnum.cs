/// <summary>
/// Contract for objects that expose a settable AttackEnum and a WearAttack method.
/// </summary>
public interface CanAttackEnum
{
	AttackEnum AttackEnum { get; set; }

	void WearAttack();
}
