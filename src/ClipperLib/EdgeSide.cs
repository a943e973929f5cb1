/*
 * Flags enum for left or right edge sides, with bit values 1 and 2.
 */
using System;

namespace ClipperLib
{
	[Flags]
	internal enum EdgeSide
	{
		esLeft = 1,
		esRight = 2
	}
}
