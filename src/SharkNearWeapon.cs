/*
 * NearWeapon whose attack runs the base attack and then writes a debug log line.
 */
using UnityEngine;

public class SharkNearWeapon : NearWeapon
{
    protected override void Attack(ComponentBase component)
    {
        base.Attack(component);
        Debug.Log("鲨鱼攻击了");
    }
}
