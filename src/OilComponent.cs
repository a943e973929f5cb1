/*
 * Oil that ignites on collision and turns all child meshes red. While unlit it only disposes
 * incoming fireballs; once burning it kills whatever enters.
 */
using UnityEngine;
public class OilComponent : ComponentBase
{
    /// <summary>
    /// 判断油此时是否是燃烧状态
    /// </summary>
    bool IsBurn;
    public override void CollisionEnter()
    {
        base.CollisionEnter();

        IsBurn = true;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.color = Color.red;
        }
    }

    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        if (collision.componentEnum == ComponentEnum.火球)
        {
            collision.Dispose();
        }
        if (!IsBurn)
        {
            return;
        }
        // A component that isn't IDeath makes the call throw, and the catch disposes it instead.
        try
        {
            (collision as IDeath).Death();
        }
        catch (System.Exception)
        {
            collision.Dispose();
        }
    }
}
