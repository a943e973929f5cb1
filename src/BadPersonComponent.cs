using System.Collections.Generic;
using Lean.Pool;
using UnityEngine;

/// <summary>
/// 坏人: walks like any LineMove actor and attacks 好人 with the weapon its AttackEnum names. The
/// level is won when none is left.
/// </summary>
public class BadPersonComponent : LineMove, CanAttackEnum
{
    public AttackEnum _attackEnum;
    //子弹预制件
    public GameObject bulletPrefab;
    //子弹发射地址
    public Transform muzzle;

    public AttackEnum AttackEnum { get => _attackEnum; set => _attackEnum = value; }

    WeaponBase weapon;

    protected override void Start()
    {
        base.Start();
        SwitchSkin();
        WearAttack();
    }

    protected override void MoveUpdate()
    {
        base.MoveUpdate();
        ani.SetBool("walk", true);
    }
    protected override void StopMoveUpdate()
    {
        ani.SetBool("walk", false);
    }

    /// <summary>
    /// BadNear gets a NearWeapon, BadLong a PistolWeapon; both aim at 好人.
    /// </summary>
    public void WearAttack()
    {
        switch (AttackEnum)
        {
            case AttackEnum.BadNear:
                weapon = new GameObject("NearWeapon").AddComponent<NearWeapon>();
                break;
            case AttackEnum.BadLong:
                weapon = new GameObject("PistolWeapon").AddComponent<PistolWeapon>();
                break;
            default:
                return;
        }
        weapon.actor = this;
        weapon.bulletPrefab = bulletPrefab;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>()
        {
            ComponentEnum.好人
        };
    }

    /// <summary>
    /// 更换皮肤: the new skin takes the old skin's place in the hierarchy and its local pose.
    /// </summary>
    public void SwitchSkin()
    {
        var old = ani.transform;
        var skin = LeanPool.Spawn(AlveVioSingle<GameConfigManager>.Get.ShopSkinConfig.FindSkinPfb(AlveVioSingle<GameDataManager>.Get.GameData.EnemyCurrSkinId));
        skin.transform.SetParent(transform);
        skin.transform.SetSiblingIndex(old.GetSiblingIndex());
        skin.transform.localPosition = old.localPosition;
        skin.transform.localRotation = old.localRotation;
        skin.transform.localScale = old.localScale;
        Destroy(old.gameObject);
        ani = skin.GetComponent<Animator>();
    }

    public override void Dispose()
    {
        if (weapon != null)
        {
            Destroy(weapon.gameObject);
        }

        Destroy(this);
    }
}
