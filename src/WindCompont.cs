using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;

public class WindCompont : ComponentBase
{

    public Transform windScopeCentre;

    public float h;

    public float w;

    public float power;
    //风的伸长比例
    public Transform fengPScope;
    public Transform fengScope;
    public bool 延伸;

    void Update()
    {
        // With 延伸 off the scopes keep whatever scale they already have.
        if (!延伸)
        {
            return;
        }
        RaycastHit2D[] hits = Physics2D.LinecastAll(
        transform.position, transform.position - transform.right * 33);

        ComponentBase component;

        List<ComponentEnum> componentEnums = new List<ComponentEnum>() {
        ComponentEnum.砖块,ComponentEnum.墙,ComponentEnum.铁块
        };

        if (ComponentTool.IsComponentEnum(hits
        , componentEnums, out component))
        {
            // At a distance of 10.2 the x scales become 0.4 and 1.8, and they grow in proportion
            // to distance; y and z are kept.
            var length = Vector3.Distance(component.transform.position, transform.position);

            fengPScope.localScale = new Vector3(
          Mathf.Abs(length) / 10.2f * 0.4f, fengPScope.localScale.y,
           fengPScope.localScale.z);

            fengScope.localScale = new Vector3(
                Mathf.Abs(length) / 10.2f * 1.8f, fengScope.localScale.y,
                 fengScope.localScale.z);
        }
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        // Shows the full 33-unit probe, not the measured length.
        Gizmos.DrawLine(transform.position, transform.position - transform.right * 33);
    }
}
