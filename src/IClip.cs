/*
 * Exposes bounds, Clipper IntPoint vertices, an overlap test by point and size, a point, and cube
 * bounds.
 */
using System.Collections.Generic;
using ClipperLib;
using UnityEngine;

public interface IClip
{
	ClipBounds GetBounds();

	List<IntPoint> GetVertices();

	bool CheckBlockOverlapping(Vector2 p, float size);

	Vector2 GetPoint();

	ClipBounds GetCubeBounds();
}
