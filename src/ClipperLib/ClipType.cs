/*
 * Selects the Boolean operation a Clipper run performs: intersection, union, difference or xor.
 */
namespace ClipperLib
{
	public enum ClipType
	{
		ctIntersection,
		ctUnion,
		ctDifference,
		ctXor
	}
}
