using UnityEngine;

/// <summary>
/// 气球: a carrier that can take it (IEquipBalloon) takes it on contact; a hit pops it.
/// </summary>
public class BalloonComponent : ComponentBase, IDeath
{
    public bool IsDes { get; set; }
    LeadingPersonComponent carrier;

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
            equipBalloon.EquipBalloon(this);
        }
    }

    /// <summary>
    /// 气球爆了: the hero carrying it lets go.
    /// </summary>
    public void Death()
    {
        IsDes = true;
        carrier?.DisBallon();
        Destroy(gameObject);
    }
}
