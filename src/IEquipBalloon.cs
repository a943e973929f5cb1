/// <summary>
/// Contract for objects that accept a BalloonComponent through EquipBalloon.
/// </summary>
public interface IEquipBalloon
{
	void EquipBalloon(BalloonComponent go);
}
