using UnityEngine;

/// <summary>
/// 气球: a carrier that can take it (IEquipBalloon) takes it on contact and does not fall while it
/// holds it; a hit pops it.
/// </summary>
public class BalloonComponent : ComponentBase, IDeath
{
    public bool IsDes { get; set; }
    LeadingPersonComponent carrier;
    Rigidbody2D carrierBody;
    float carrierGravity;

    /// <summary>
    /// Fastens the balloon at the carrier's place, as FlyComponent.Equip does.
    /// </summary>
    public void Equip(Transform place)
    {
        transform.SetParent(place);
        transform.localPosition = Vector3.zero;
        GetComponent<Collider2D>().isTrigger = false;
        try
        {
            Destroy(GetComponent<Rigidbody2D>());
        }
        catch (System.Exception)
        {

        }
    }

    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        if (collision is IEquipBalloon equipBalloon)
        {
            carrier = collision as LeadingPersonComponent;
            carrierBody = collision.GetComponent<Rigidbody2D>();
            carrierGravity = carrierBody.gravityScale;
            carrierBody.gravityScale = 0;
            carrierBody.velocity = Vector2.zero;
            equipBalloon.EquipBalloon(this);
        }
    }

    /// <summary>
    /// 气球爆了: the hero carrying it lets go and falls again.
    /// </summary>
    public void Death()
    {
        IsDes = true;
        carrier?.DisBallon();
        if (carrierBody != null)
        {
            carrierBody.gravityScale = carrierGravity;
        }
        Destroy(gameObject);
    }
}
