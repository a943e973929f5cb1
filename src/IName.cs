/// <summary>
/// Contract exposing a settable string UIName property.
/// </summary>
public interface IName
{
	string UIName { get; set; }
}
