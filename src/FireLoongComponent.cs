/*
 * Stationary enemy whose MoveJudge always returns false; it attacks through a FireLongWeapon child
 * created in Start. The weapon receives this component's bullet prefab, its muzzle, and
 * CanTriggerEnum as the list of attackable targets. Eruption shows a pooled flame at huoGo, turned
 * toward the target's side and stretched along Z by the length the weapon computed. Dispose and
 * Death only destroy the weapon.
 */
using Lean.Pool;
using UnityEngine;

public class FireLoongComponent : MoveAttackCompontBase,CanAttackEnum
{
    public AttackEnum _attackEnum;
    public GameObject bulletPrefab;
    public Transform muzzle;
    WeaponBase weapon;
    public GameObject huo;
    public Transform huoGo;
    public AttackEnum AttackEnum
    {
        get => _attackEnum; set => _attackEnum = value;
    }

    protected override void Start()
    {
        base.Start();
        WearAttack();
    }

    public void WearAttack()
    {

        weapon = new GameObject("FireLongWeapon").AddComponent<FireLongWeapon>();
        weapon.actor = this;
        weapon.bulletPrefab = bulletPrefab;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = CanTriggerEnum;
    }

    public override void Dispose()
    {
        try
        {
            // A null or already destroyed weapon makes this line throw. The exception is swallowed
            // so that Dispose and Death can both run safely in turn.
            Destroy(weapon.gameObject);
        }
        catch (System.Exception)
        {

        }
        
    }

    protected override bool MoveJudge()
    {
        return false;
    }

    protected override void Move()
    {
    }

    public override void Death()
    {
       Dispose();
    }
    public void Eruption(bool fangxiang, float juli)
    {
        GameObject go = LeanPool.Spawn(huo, transform, false);
        go.transform.position = huoGo.position;
        // A yaw of +90 or -90 points the effect's Z axis right or left, which is the axis that
        // juli scales.
        go.transform.rotation = Quaternion.Euler(0,fangxiang?90:-90,0);
        // A length of 0 would flatten the effect, so 0 falls back to a full length of 1.
        go.transform.localScale = new Vector3(1f, 1f, Mathf.Abs(juli)!=0? Mathf.Abs(juli):1f);
        // The effect is returned to the pool after 1.5 seconds instead of being destroyed.
        LeanPool.Despawn(go, 1.5f);

    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawLine(muzzle.position, muzzle.position-transform.right*100f);
    }
}
