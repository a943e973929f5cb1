/// <summary>
/// Single-method contract that lets other code call BeAttack on an implementing object.
/// </summary>
public interface IBeAttack
{
	void BeAttack();
}
