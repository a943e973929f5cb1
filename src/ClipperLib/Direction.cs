/*
 * Two-value internal direction, where dRightToLeft is zero and dLeftToRight is one.
 */
namespace ClipperLib
{
	internal enum Direction
	{
		dRightToLeft,
		dLeftToRight
	}
}
