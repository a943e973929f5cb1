using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class VolcanoComponent : ComponentBase
{
    //火焰伸长的长度
    float dir;

    public Transform HuoYanEff;

    void Update()
    {

        RaycastHit2D[] hits = Physics2D.LinecastAll(
          transform.position, transform.position +
          transform.up * 33);

        ComponentBase component;

        // The list is rebuilt on each frame.
        List<ComponentEnum> componentEnums = new List<ComponentEnum>() {
        ComponentEnum.砖块,ComponentEnum.墙,
         ComponentEnum.铁块
        };

        if (ComponentTool.IsComponentEnum(hits, componentEnums, out component))
        {
            // dir keeps its last value when no blocker is found, and the gizmo reads it.
            dir = Vector3.Distance(component.transform.position, transform.position);

            // The z scale is 2.5 per 10.2 units, so a blocker 10.2 units away gives a flame scale
            // of 2.5; x is fixed at 2.
            HuoYanEff.localScale = new Vector3(2, HuoYanEff.localScale.y, 
            Mathf.Abs(dir) / 10.2f * 2.5f);
            if (ComponentTool.IsComponentEnum(Physics2D.LinecastAll(
            transform.position, transform.position + transform.up * dir)
            , CanInfluenceComponent, out component))
            {



                // A target that is not IDeath is disposed instead of killed.
                if ((component as IDeath) != null)
                {
                    (component as IDeath).Death();
                }
                else
                {
                    component.Dispose();
                }

            }
        }
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(transform.position, transform.position + transform.up * dir);
    }

}
