/*
 * Serializable pair of integer X and Y indices, both zero when default-constructed.
 */
using System;

[Serializable]
public struct StepConfig
{
	public int XIndex;

	public int YIndex;
}
