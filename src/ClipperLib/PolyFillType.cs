/*
 * Fill rules that decide a polygon's interior: even-odd, non-zero, positive or negative winding.
 */
namespace ClipperLib
{
	public enum PolyFillType : int
	{
		pftEvenOdd,
		pftNonZero,
		pftPositive,
		pftNegative
	}
}
