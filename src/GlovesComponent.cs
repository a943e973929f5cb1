/*
 * Punching glove that can be switched on and off, mounted on a 木条 stick beside a 底座 base. While it
 * is on and the cooldown has elapsed, it linecasts up from the base. If the second hit is an
 * influenceable target and a 砖块 or 墙 lies on the line, the stick is tweened out to that wall and
 * back. Each frame the glove snaps to the stick's first child. Anything it touches dies if it
 * implements IDeath; otherwise it is pushed along the glove's up axis.
 */
using DG.Tweening;
using UnityEngine;

public class GlovesComponent : OnOrOffComponentBase
{
    Transform pedestal;
    Transform stick;
    Transform gloves;
    public float triggerTime = 10f;
    float triggerTimeIndex;
    private void Start()
    {
        pedestal = transform.parent.Find("底座");
        stick = transform.parent.Find("木条");
        gloves = transform;
        triggerTimeIndex = triggerTime;
    }
    void Update()
    {

        if (!OnOrOff)
        {
            return;
        }

        // triggerTimeIndex starts equal to triggerTime, so the first check runs on the first
        // active frame. Only a punch resets it to 0; without one, the check repeats every frame.
        if (triggerTimeIndex >= triggerTime)
        {
            RaycastHit2D[] raycastHit2Ds = Physics2D.LinecastAll(pedestal.position, pedestal.position + transform.up * 100, ~LayerMask.GetMask("Null"));
            ComponentBase component;
            // Only the second hit on the line is tested as the target, and the first hit is
            // skipped.
            if (raycastHit2Ds.Length > 1 && raycastHit2Ds[1].IsComponentEnum(CanInfluenceComponent, out component))
            {
                ComponentBase component0;
                if (raycastHit2Ds.IsComponentEnum(new System.Collections.Generic.List<ComponentEnum> { ComponentEnum.砖块, ComponentEnum.墙 }, out component0))
                {
                    // Reach equals the horizontal distance times 1.56, minus 0.2, so a wall 5
                    // units away gives 7.6. Only X is used, even though the line follows the
                    // glove's up axis.
                    float juli = Mathf.Abs(((Vector2)(component0.transform.position - pedestal.position)).x) * 1.56f;
                    juli -= 0.2f;
                    stick.DOScaleY(juli, .3f).SetEase(Ease.Linear).OnComplete(() => { stick.DOScaleY(1, 0.3f); });

                    triggerTimeIndex = 0;
                    AlveVioSingle<AudioManager>.Get.PlaySound("拳套攻击");
                    Debug.Log("碰到墙");
                }
            }

            Debug.Log("一直在触发");
        }
       else
        {
            triggerTimeIndex += Time.deltaTime;
        }
        gloves.position = stick.GetChild(0).position;

    }
    private void OnDrawGizmos()
    {
        pedestal = transform.parent.Find("底座");
        Gizmos.DrawLine(pedestal.position, pedestal.position + transform.up * 100);
    }

    public override void InfluenceEnter(ComponentBase collision)
    {
        if (!OnOrOff)
        {
            return;
        }
        base.InfluenceEnter(collision);
        Debug.Log(collision.name);
        IDeath death = collision as IDeath;
        if (death != null)
        {
            death.Death();
            return;
        }
        // With no Rigidbody2D present, the null-conditional skips the push.
        collision.GetComponent<Rigidbody2D>()?.AddForce(transform.up * 100);
        
    }

    public override void Dispose()
    {
        // The whole parent is destroyed, which takes the base and the stick with the glove.
        Destroy(transform.parent.gameObject);
    }
}
