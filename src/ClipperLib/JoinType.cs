/*
 * Corner styles for Clipper offsetting: square, round or miter, with square as zero.
 */
namespace ClipperLib
{
	public enum JoinType
	{
		jtSquare,
		jtRound,
		jtMiter
	}
}
