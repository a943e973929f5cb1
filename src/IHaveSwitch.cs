/// <summary>
/// Contract exposing a settable boolean OnOrOff state.
/// </summary>
public interface IHaveSwitch
{
	bool OnOrOff { get; set; }
}
