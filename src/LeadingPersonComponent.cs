/*
 * Player character built on LineMove. Start swaps in the saved skin, turns off Physics2D queries
 * that start inside colliders, registers a conveyor trigger and equips the current weapon.
 * MoveJudge gates walking: a balloon blocks it, while flying or standing on listed ground allows
 * it. EquipWeapon destroys the old weapon object, shows the matching model and builds a new weapon
 * GameObject wired to this actor; the javelin is one-shot and drops back to no weapon after use.
 * SwitchSkin replaces the model at child index 5 and refreshes the animator and the weapon model
 * list that ShowWeapon relies on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UniRx;
using Lean.Pool;
public class LeadingPersonComponent : LineMove, IEquipBalloon
    , CanAttackEnum, IAttackMultiples
{
    /// <summary>
    /// Setting this only stores the value; EquipWeapon or WearAttack must run to build and show the
    /// weapon.
    /// </summary>
    public AttackEnum AttackEnum
    {
        get => _attackEnum;
        set => _attackEnum = value;
    }

    
    /// <summary>
    /// Exposed through IAttackMultiples, which PillComponent uses to set it to 20.
    /// </summary>
    public int AttackMultiples
    {
        get => attackMultiples;
        set => attackMultiples = value;
    }


    [Tooltip("竹蜻蜓抬升距离")]
    public float FlyUpDic = 1f;

    #region 组件 组件触发事件
    public bool 是否可以向上攻击;
    //子弹预制件
    public GameObject bulletPrefab;
    //子弹发射地址
    public Transform muzzle;
    /// <summary>
    /// 镖枪的点
    /// </summary>
    public Transform hedePoint;
    //装备的地方
    public Transform equipPlace;

    bool epuipFly;
    bool epuipBalloon;
    WeaponBase weapon;
    public float 镖枪投出延时时间;
    //玩家是否可以移动
    private bool canMove = true;
    //装备的武器枚举用于造武具时的赋值
    public AttackEnum _attackEnum;
    /// <summary>
    /// 武器模型
    /// </summary>
    public ModelOfWeapon[] weaponGos;
    public int attackMultiples = 1;
    /// <summary>
    /// 皮肤路径
    /// </summary>
    const string SkinPath = "Skin/Play/主角皮肤";
    bool AttackOne;
    protected override void Start()
    {
        base.Start();
        SwitchSkin();
        // This is a global Physics2D setting, so it changes every linecast and overlap in the
        // scene, not just this actor's.
        Physics2D.queriesStartInColliders = false;
        componentTriggers.Add(new ToUpDownPlatform(this));
        // Runs after SwitchSkin so that weaponGos and ani belong to the current skin when
        // ShowWeapon uses them.
        WearAttack();
    }
    /// <summary>
    /// 不能移动
    /// </summary>
    public void StopMove()
    {
        canMove = false;
    }
    protected override void MoveUpdate()
    {
        base.MoveUpdate();
        // The walk animation is skipped while flying or holding a balloon, though the movement
        // itself still runs.
        if (!epuipFly && !epuipBalloon)
        {
            ani.SetBool("walk", true);
        }
    }
    protected override void StopMoveUpdate()
    {
        base.StopMoveUpdate();
        ani.SetBool("walk", false);
    }

    public override void CollisionEnter()
    {
        base.CollisionEnter();
        Debug.Log("碰到了竹蜻蜓");
        // Rises FlyUpDic units over one second, for example from y 2 to 3 with the default of 1.
        // epuipFly becomes true only when the tween ends, while gravity and velocity are cleared
        // at once so the actor doesn't fall during the rise.
        transform.DOMoveY(transform.position.y + 1 * FlyUpDic, 1).SetEase(Ease.Linear).OnComplete(() => 
        {
            epuipFly = true;
        });
        rig.velocity = Vector3.zero;
        rig.gravityScale = 0;
        ani.SetBool("walk", false);
    }
    public override void InfluenceEnter(ComponentBase collision)
    {
        // Assumes the influencing component is a FlyComponent and attaches it at hedePoint.
        base.InfluenceEnter(collision);
        (collision as FlyComponent).Equip(hedePoint.gameObject);
    }

    protected override bool MoveJudge()
    {
       var v = Physics2D.OverlapCircleAll(transform.position, 脚下腾空判断范围);
        // A balloon stops walking whatever is underfoot, although the overlap above is still
        // computed in that case.
        if (epuipBalloon)
        {
            return false;
        }
        // Otherwise walking needs one of these ground types within 脚下腾空判断范围 of the centre, or the
        // fly state.
        if (ComponentTool.IsComponentEnum(v, new List<ComponentEnum>()
        {
            ComponentEnum.砖块,
            ComponentEnum.地板,
            ComponentEnum.传送带,
        ComponentEnum.铁块,
        ComponentEnum.木条
    }) || epuipFly)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// 死亡
    /// </summary>
    public override void Death()
    {
        // LineMove.Death plays the die trigger, moves the object to the 死亡 layer, schedules
        // destruction after 2 s and calls the Dispose below.
        base.Death();
        AlveVioSingle<AudioManager>.Get.PlaySound("被击中1");
    }
    public override void Dispose()
    {
        if (weapon != null)
        {
            GameObject.Destroy(weapon.gameObject);
        }
        // Removes only this component, not its GameObject or the skin.
        GameObject.Destroy(this);
    }

    /// <summary>
    /// 赢了
    /// </summary>
    public void Win()
    {

        // Stops movement now and plays the win pose 0.4 s later; AddTo ends the timer if the
        // GameObject is destroyed first.
        是否可以移动 = false;
        ani.SetBool("walk", false);
        Observable.Timer(TimeSpan.FromSeconds(0.4f)).Subscribe(_ =>
        {
            ani.transform.rotation = Quaternion.Euler(0, 180, 0);
            ani.SetTrigger("win");
        }).AddTo(this.gameObject);

    }

    public void EquipBalloon(BalloonComponent go)
    {
        go.Equip(equipPlace);
        epuipBalloon = true;
    }

    public void DisBallon()
    {
        epuipBalloon = false;
    }

    public void WearAttack()
    {
        EquipWeapon(AttackEnum);
    }

    public void EquipWeapon(AttackEnum attackEnum)
    {
        _attackEnum = attackEnum;
        // Cleared before the switch so that only the javelin case re-arms the one-shot revert.
        AttackOne = false;

        if (weapon != null)
        {
            GameObject.Destroy(weapon.gameObject);
        }
        ShowWeapon(attackEnum);
        switch (attackEnum)
        {
            case AttackEnum.PlayerNear:
                weapon = new GameObject("NearWeapon").AddComponent<NearWeapon>();
                break;
            case AttackEnum.PlayerNear2:
                weapon = new GameObject("FryingPanWeapon").AddComponent<FryingPanWeapon>();
                break;
            case AttackEnum.PlayerLong:
                weapon = new GameObject("PistolWeapon").AddComponent<PistolWeapon>();
                (weapon as PistolWeapon).是否可以向上攻击 = 是否可以向上攻击;
                break;
            case AttackEnum.PlayerJavelin:
                // The javelin sets a one-shot flag, so 0.6 s after an attack the player goes back
                // to no weapon; equipping any weapon clears it first.
                AttackOne = true;
                 weapon = new GameObject("JavelinWeapon" , new Type[] { typeof(LineRenderer)}).AddComponent<JavelinWeapon>();
                (weapon as JavelinWeapon).SynsT = this.镖枪投出延时时间;
                break;
        }
        // AttackEnum.Null builds no weapon, so the wiring below must be skipped for it.
        if (attackEnum == AttackEnum.Null)
        {
            return;
        }
        weapon.actor = this;
        weapon.bulletPrefab = bulletPrefab;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        // Every player weapon may hit these three component kinds.
        weapon.CanAttackComponent = new List<ComponentEnum>()
        {
            ComponentEnum.坏人,
            ComponentEnum.TNT,
            ComponentEnum.气球
        };
        //添加一个攻击发出后调用的函数
        weapon.AttackAction = () =>
        {
            // AttackOne is read when the timer fires, so equipping another weapon within the 0.6 s
            // clears it and cancels the revert.
            Observable.Timer(TimeSpan.FromSeconds(0.6f)).Subscribe(_ =>
            {
                if (AttackOne)
                {
                    this.EquipWeapon(AttackEnum.Null);
                }
            });
        };
    }
    /// <summary>
    /// 显示一个装备
    /// </summary>
    /// <param name="attackEnum"></param>
    void ShowWeapon(AttackEnum attackEnum)
    {
        //隐藏当前装备
        for (int i = 0 ; i < weaponGos.Length; i++)
        {
            weaponGos[i].gameObject.SetActive(false);
        }
        // Model index per weapon is PlayerNear 3, PlayerNear2 0, PlayerLong 1 and PlayerJavelin 2,
        // so weaponGos needs at least four entries. The animator weaponId is 0 for melee and for
        // no weapon, 1 for the pistol and 2 for the javelin.
        switch (attackEnum)
        {
            case AttackEnum.PlayerNear:
                weaponGos[3].gameObject.SetActive(true);
        ani.SetInteger("weaponId", 0);
                break;
            case AttackEnum.PlayerNear2:
                weaponGos[0].gameObject.SetActive(true);
        ani.SetInteger("weaponId", 0);
                break;
            case AttackEnum.PlayerLong:
                weaponGos[1].gameObject.SetActive(true);
        ani.SetInteger("weaponId", 1);
                break;
            case AttackEnum.PlayerJavelin:
                weaponGos[2].gameObject.SetActive(true);
        ani.SetInteger("weaponId", 2);
                break;
            case AttackEnum.Null:
        ani.SetInteger("weaponId", 0);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 更换皮肤
    /// </summary>
    public void SwitchSkin()
    {
        //先移除之前小猫的部件
        Destroy(transform.GetChild(5).gameObject);
        //更换皮肤服装
        var skin = LeanPool.Spawn(AlveVioSingle<GameConfigManager>.Get.ShopSkinConfig.FindSkinPfb(AlveVioSingle<GameDataManager>.Get.GameData.PlayCurrSkinID));
        // Set before parenting, so this is a world rotation that SetParent keeps; position and
        // scale are set after parenting and so are local to the player.
        skin.transform.localRotation = Quaternion.Euler(0, 90, 0);
        skin.transform.SetParent(transform);
        // Keeps the skin at index 5 so the next SwitchSkin destroys it in turn.
        skin.transform.SetSiblingIndex(5);
        skin.transform.localPosition = Vector3.zero;
        skin.transform.localScale = new Vector3(1.26805f , 1.26805f , 1.26805f);
        //更新这个小猫的武器列表
        weaponGos = skin.GetComponentsInChildren<ModelOfWeapon>(true);
        //更新这个小猫的动画
        ani = skin.GetComponent<Animator>();
        //显示当前的武器
        ShowWeapon(AttackEnum);
    }

    public void LargenInit(bool isDa)
    {
        if (isDa)
        {
            // Doubling and halving undo each other, for example 0.3 becomes 0.6 and then 0.3
            // again.
            脚下腾空判断范围 *= 2;
        }
        else
        {
            脚下腾空判断范围 /= 2;
        }
    }
    #endregion
    /// <summary>
    /// Targets conveyors as a trigger, but both event handlers do nothing.
    /// </summary>
    public class ToUpDownPlatform : ComponentTrigger
    {
        public ToUpDownPlatform(ComponentBase component) : base(component)
        {
        }

        public override List<ComponentEnum> targetComponent => new List<ComponentEnum>()
        {
            ComponentEnum.传送带,
        };

        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Trigger;
        }

        public override void OneselfEvent()
        {
        }

        public override void TargetEvent(ComponentBase component)
        {
        }
    }

    public class ToBall : ComponentTrigger
    {

        public ToBall(ComponentBase component) : base(component)
        {
        }

        public override List<ComponentEnum> targetComponent => new List<ComponentEnum>()
        {
            ComponentEnum.球
        };

        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Collision;
        }

        public override void OneselfEvent()
        {
            // A collision with a 球 kills the bound actor when it is the player; Start registers
            // only ToUpDownPlatform.
            if (BindComponent is LeadingPersonComponent leadingPersonComponent)
            {
                leadingPersonComponent.Death();
            }
        }

        public override void TargetEvent(ComponentBase component)
        {
        }
    }
}
