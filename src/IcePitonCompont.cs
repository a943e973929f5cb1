using UnityEngine;

/// <summary>
/// 冰锥
/// </summary>
public class IcePitonCompont : ComponentBase
{
    Rigidbody2D rig;
    public bool IsCastDown=true;
    private void Start()
    {
        // This is a global physics setting, so it changes raycasts for every script and not only
        // this one.
        Physics2D.queriesStartInColliders = false;
        rig = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if (!IsCastDown)
        {
            return;
        }
        // Each child casts along the up axis. The first child that sees a valid target splits the
        // cone once: every child gets its own falling copy with gravity 20.
        for (int i = 0; i < transform.childCount; i++)
        {
           var com=Physics2D.LinecastAll(transform.GetChild(i).position,transform.GetChild(i).position+transform.up*30).IsOrderComponentEnum(CanInfluenceComponent,out ComponentBase component);
            if (com)
            {
                Destroy(GetComponent<Collider2D>());
                for (int j = 0; j < transform.childCount; j++)
                {
                    IcePitonCompont iceFenmie= transform.GetChild(j).gameObject.AddComponent<IcePitonCompont>();
                    iceFenmie.IsCastDown = false;
                    iceFenmie.GetComponent<Rigidbody2D>().gravityScale = 20;
                    // Children take over the parent's target settings so they hurt the same kinds.
                    iceFenmie.CanTriggerEnum = CanTriggerEnum;
                    iceFenmie.CanInfluenceComponent = CanInfluenceComponent;
                }
                IsCastDown = false;
                break;
            }
        }
    }

    public override void CollisionEnter()
    {
        base.CollisionEnter();
        Destroy(gameObject);
    }

    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        var death=collision.GetComponent<ComponentBase>();
        // A piece that cannot die is left as it is.
        if (death != null)
        {
            (death as IDeath)?.Death();
        }
    }

    private void OnDrawGizmos()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Gizmos.DrawLine(transform.GetChild(i).position, transform.GetChild(i).position + transform.up * 20);
        }
    }
}
