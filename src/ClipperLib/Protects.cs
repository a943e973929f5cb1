/*
 * Flags for left, right or both sides, where ipBoth (3) equals ipLeft combined with ipRight.
 */
using System;

namespace ClipperLib
{
	[Flags]
	internal enum Protects
	{
		ipNone = 0,
		ipLeft = 1,
		ipRight = 2,
		ipBoth = 3
	}
}
