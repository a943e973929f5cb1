/// <summary>
/// Contract exposing an integer AttackMultiples property and a LargenInit method taking a boolean
/// flag.
/// </summary>
public interface IAttackMultiples
{
	int AttackMultiples { get; set; }

	void LargenInit(bool isDa);
}
