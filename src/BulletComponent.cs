/// <summary>
/// 子弹 / 敌人的子弹: a kind that it can influence dies and the bullet is gone; a kind that it
/// triggers on (a wall, a brick, a floor, iron) stops it.
/// </summary>
public class BulletComponent : ComponentBase
{
    public override void CollisionEnter()
    {
        base.CollisionEnter();
        Dispose();
    }

    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        (collision as IDeath)?.Death();
        Dispose();
    }
}
