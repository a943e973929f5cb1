/*
 * Contract holding a Vector2 rigPower property, plus Bian, which takes a power vector, and Be.
 */
using UnityEngine;

public interface IBeRig
{
	Vector2 rigPower { get; set; }

	void Bian(Vector2 power);

	void Be();
}
