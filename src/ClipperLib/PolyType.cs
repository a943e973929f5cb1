/*
 * Marks a path as subject or clip input to a Clipper Boolean operation.
 */
namespace ClipperLib
{
	public enum PolyType
	{
		ptSubject,
		ptClip
	}
}
