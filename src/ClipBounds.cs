/*
 * Pairs a lower and an upper Vector2 point, which IClip returns as bounds.
 */
using UnityEngine;

public struct ClipBounds
{
	public Vector2 lowerPoint;

	public Vector2 upperPoint;
}
