using UnityEngine;
public class LaserComponent : OnOrOffComponentBase
{
    float dir = 100;
    public Transform HuoYanEff;
    /// <summary>
    /// While the laser is off, only the flame effect is hidden and nothing is tested.
    /// </summary>
    void Update()
    {
        if (!OnOrOff)
        {
            HuoYanEff.gameObject.SetActive(false);
            return;
        }
        HuoYanEff.gameObject.SetActive(true);
        // Probes 33 units along local up for the first blocking component; the beam is shortened
        // to reach it.
        if (ComponentTool.IsComponentEnum(Physics2D.LinecastAll(transform.position, transform.position + transform.up * 33), CanTriggerEnum, out ComponentBase component))
        {
            var tran = component.transform.position - transform.position;
            // Picks the world axis for the beam length, so the beam must point along x or along y;
            // the offset on that axis, signed by the beam's own direction, is how far ahead it is.
            if (transform.up.x != 0)
            {
                dir = tran.x * transform.up.x;
            }
            else
            {
                dir = tran.y * transform.up.y;
            }

            // The flame scale is twice the distance, e.g. a block 4 units away gives a y scale of
            // 8.
            HuoYanEff.localScale = new Vector3(1.5f, Mathf.Abs(dir) / 1 * 2, 1);


            // Only things between the laser and the blocker are hit; objects with IDeath die and
            // all others are disposed.
            if (ComponentTool.IsComponentEnum(Physics2D.LinecastAll(transform.position, transform.position + transform.up * dir), CanInfluenceComponent, out ComponentBase componentBase))
            {
                if (componentBase is IDeath death)
                {
                    death.Death();
                }
                else
                {
                    componentBase.Dispose();
                }
            }
        }
    }
    Vector3 TransformDirection(Vector3 direction, Transform trans)
    {
        return trans.right * direction.x + trans.up * direction.y + trans.forward * direction.z;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position, transform.position + transform.up * 50);

    }
}
