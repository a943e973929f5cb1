/*
 * JSON node kinds numbered from Array at one to None at seven, so zero matches no member.
 */
namespace Umeng
{
	public enum JSONNodeType
	{
		Array = 1,
		Object,
		String,
		Number,
		NullValue,
		Boolean,
		None
	}
}
