/// <summary>
/// Contract that pairs a settable IsDes flag with a Death method.
/// </summary>
public interface IDeath
{
	bool IsDes { get; set; }

	void Death();
}
