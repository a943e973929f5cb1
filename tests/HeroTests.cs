/*
 * Drives the level's hero through walking, falling, weapons, pick-ups and skins. Piece builds any
 * level piece in the shape a level holds it, parents it under the level and only then wakes it.
 * Hero pins the level's own hero to the floor line at y −3. Both helpers look up objects that the
 * start builds, so every test calls StartGame first. Each test then steps time with Wait and
 * checks positions, animator flags and whether objects were destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class HeroTests : GameTest
{
    /// <summary>
    /// Builds a level piece as a level holds it: a walker gets a muzzle and a skin with an Animator,
    /// any other piece is a trigger; then it is put under the level and woken.
    /// </summary>
    public static T Piece<T>(ComponentEnum kind, float x, float y, Action<T> set = null) where T : ComponentBase
    {
        var go = new GameObject(kind.ToString());
        // The piece stays inactive until its fields are set and it sits under the level, so its
        // Awake and Start see the finished setup.
        go.SetActive(false);
        go.transform.position = new Vector3(x, y, 0);
        var box = go.AddComponent<BoxCollider2D>();
        // The box is 0.6 wide and 0.9 high, and the 0.45 offset puts its bottom edge at the
        // piece's y. A piece placed at y −3 therefore stands on the hero's floor line.
        box.size = new Vector2(0.6f, 0.9f);
        box.offset = new Vector2(0, 0.45f);
        // Walkers (any MoveAttackCompontBase) and walls get a solid box, and every other piece is
        // a trigger.
        box.isTrigger = !typeof(MoveAttackCompontBase).IsAssignableFrom(typeof(T)) && kind != ComponentEnum.墙;
        var muzzle = new GameObject("muzzle").transform;
        muzzle.SetParent(go.transform);
        muzzle.localPosition = new Vector3(0, 0.45f, 0);
        var skin = new GameObject("skin");
        skin.AddComponent<Animator>();
        skin.transform.SetParent(go.transform);
        var piece = go.AddComponent<T>();
        piece.componentEnum = kind;
        piece.CanInfluenceComponent.Add(ComponentEnum.好人);
        // Only a type that declares a public field named muzzle receives it. For other types
        // GetField returns null and the call is skipped.
        typeof(T).GetField("muzzle")?.SetValue(piece, muzzle);
        // This runs after the defaults above, so a test can override them, and before activation.
        set?.Invoke(piece);
        // Needs the level controller that StartGame builds.
        go.transform.SetParent(Object.FindObjectOfType<GameLevelController>().transform);
        go.SetActive(true);
        return piece;
    }

    static LeadingPersonComponent Hero(float x = 0, bool walks = false)
    {
        var hero = Object.FindObjectOfType<LeadingPersonComponent>();
        hero.transform.position = new Vector3(x, -3, 0);
        hero.是否可以移动 = walks;
        return hero;
    }

    [Fact]
    public void HeroWalksToTheMiddleWallTurnsBackToTheOtherThenFallsOntoTheSpikesAndDies()
    {
        StartGame();
        var hero = Hero(-5, true);
        var body = hero.gameObject;
        Object.Destroy(GameObject.Find("砖块 (2)"));
        Object.Destroy(GameObject.Find("砖块 (3)"));
        Piece<ComponentBase>(ComponentEnum.墙, -1, -3);
        Click("Start");

        var xs = Enumerable.Range(0, 70).Select(_ =>
        {
            Wait(0.1f);
            // At every sample moveSpeed and the x of the hero's facing have opposite signs, so
            // speed and facing stay paired through both turns.
            Assert.True(hero.moveSpeed * -hero.transform.right.x > 0);
            return hero.transform.position.x;
        }).ToList();
        // turn is the sample farthest right, where the hero turns short of the wall at −1. back is
        // the leftmost sample after it, the second turn near the start at −5.
        var turn = xs.IndexOf(xs.Max());
        var back = xs.IndexOf(xs.Skip(turn).Min());
        Assert.InRange(xs[turn], -2.5f, -2f);
        Assert.InRange(xs[back], -5.2f, -4.8f);
        // The last sample, 7 seconds after Start, lies at least 0.3 right of the second turn, so
        // the hero is walking right again.
        Assert.True(xs[69] > xs[back] + 0.3f);
        // Precision 1 compares after rounding to one decimal, so the hero must stay on the floor
        // at −3 throughout.
        Assert.Equal(-3f, hero.transform.position.y, 1);
        Assert.True(hero.ani.GetBool("walk"));

        while (hero.moveSpeed > 0 || hero.transform.position.x > -3.5f) Wait(0.05f);
        // The loop above ends only once moveSpeed is not positive and x is −3.5 or less. The tap
        // just below the floor line then breaks brick (1).
        Tap(-4, -3.5f);
        Wait(1);
        Assert.Null(GameObject.Find("砖块 (1)"));
        Assert.True(body.transform.position.y < -4);
        // The hero component is destroyed while its body lingers on the 死亡 layer with a blood
        // effect. The body itself is gone two seconds later.
        Assert.True(hero == null);
        Assert.Equal(LayerMask.NameToLayer("死亡"), body.layer);
        Assert.NotNull(body.transform.Find("喷血特效(Clone)"));
        Wait(2);
        Assert.True(body == null);
    }

    [Fact]
    public void APillRaisesTheHeroAboveABadLongThatHoldsItsFireAndDies()
    {
        StartGame();
        var hero = Hero();
        // The pill is placed on the hero's own spot.
        var pill = Piece<PillComponent>(ComponentEnum.药丸, 0, -3);
        Wait(1.2f);
        Assert.True(pill == null);
        // The pill's effects are an attack multiplier of 20, a foot check range of 0.6 and a hero
        // drawn at double width.
        Assert.Equal(20, hero.AttackMultiples);
        Assert.Equal(0.6f, hero.脚下腾空判断范围, 3);
        Assert.Equal(2f, hero.transform.localScale.x, 2);

        var bad = Piece<BadPersonComponent>(ComponentEnum.坏人, 0.8f, -3, b =>
        {
            // The backing field is written while the piece is still inactive, so the long attack
            // is in place before it wakes.
            b._attackEnum = AttackEnum.BadLong;
            b.bulletPrefab = Resources.Load<GameObject>("敌人的子弹");
        });
        Wait(1);
        // No enemy bullet exists after a second, while the raised hero attacks and destroys the
        // bad person.
        Assert.Null(GameObject.Find("敌人的子弹(Clone)"));
        Assert.True(hero.ani.GetBool("attack"));
        Assert.True(bad.IsDes);
    }

    [Fact]
    public void HeroPicksUpThePanThrowsTheJavelinOnceAndShootsThePistol()
    {
        StartGame();
        var hero = Hero();
        var levelBad = Object.FindObjectOfType<BadPersonComponent>();
        var pickup = Piece<PickupWeaponComponent>(ComponentEnum.可拾取的装备, 0, -3, p => p.WeaponId = AttackEnum.PlayerNear2);
        Wait(0.1f);
        Assert.True(pickup == null);
        Assert.Equal(AttackEnum.PlayerNear2, hero.AttackEnum);
        // After picking up PlayerNear2, only the first of the hero's weapon objects is active.
        Assert.Equal(new[] { true, false, false, false }, hero.weaponGos.Select(w => w.gameObject.activeSelf));
        Assert.NotNull(hero.GetComponentInChildren<FryingPanWeapon>());

        hero.EquipWeapon(AttackEnum.PlayerJavelin);
        var far = Piece<BadPersonComponent>(ComponentEnum.坏人, 5.35f, -1.7f);
        Wait(0.4f);
        Assert.True(hero.ani.GetBool("attack"));
        Assert.NotNull(GameObject.Find("镖枪(Clone)"));
        Wait(1);
        Assert.True(far.IsDes);
        // One throw uses up the javelin: the weapon goes back to Null and the javelin weapon
        // object is gone.
        Assert.Equal(AttackEnum.Null, hero.AttackEnum);
        Assert.Null(hero.GetComponentInChildren<JavelinWeapon>());

        Wait(1);
        // Widening the hero's box to 1.2 checks that a second javelin still reaches the same
        // target and kills it.
        hero.GetComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.9f);
        hero.EquipWeapon(AttackEnum.PlayerJavelin);
        var behindAWideHero = Piece<BadPersonComponent>(ComponentEnum.坏人, 5.35f, -1.7f);
        Wait(1.4f);
        Assert.True(behindAWideHero.IsDes);

        // The pistol kills the level's own bad person and, unlike the javelin, stays equipped.
        hero.EquipWeapon(AttackEnum.PlayerLong);
        Wait(1.5f);
        Assert.True(levelBad.IsDes);
        Assert.Equal(AttackEnum.PlayerLong, hero.AttackEnum);
    }

    [Fact]
    public void PistolBulletsKillTheBadPersonAndStopAtTheWallBehindIt()
    {
        StartGame();
        var hero = Hero();
        hero.EquipWeapon(AttackEnum.PlayerLong);
        // The wall at 4.5 has a 0.6-wide box, so its left face is at 4.2. No bullet may ever be
        // seen past that x.
        var bad = Piece<BadPersonComponent>(ComponentEnum.坏人, 3, -3);
        Piece<ComponentBase>(ComponentEnum.墙, 4.5f, -3);
        var shots = new HashSet<BulletComponent>();
        void Watch(float seconds)
        {
            // For one second, seconds / 0.05f rounds to 20, so Watch steps 0.05 s twenty times.
            // Each step adds every bullet seen to shots.
            for (var i = 0; i < seconds / 0.05f; i++)
            {
                Wait(0.05f);
                shots.UnionWith(Object.FindObjectsOfType<BulletComponent>());
                // Bullets already destroyed compare equal to null and pass.
                Assert.All(shots, b => Assert.True(b == null || b.transform.position.x < 4.2f));
            }
        }

        Watch(1);
        Assert.True(bad.IsDes);
        Watch(2);
        Assert.True(bad == null);

        // A bullet fired by hand at 9 units per second, after the bad person is gone, must still
        // stop at the wall and be destroyed.
        var stray = Object.Instantiate(Resources.Load<GameObject>("子弹"), hero.muzzle.position, Quaternion.identity);
        stray.GetComponent<Rigidbody2D>().velocity = new Vector2(9, 0);
        shots.Add(stray.GetComponent<BulletComponent>());
        Watch(1);
        Assert.True(stray == null);
    }

    [Fact]
    public void BambooCopterLiftsTheHeroThatWalksOnInTheAir()
    {
        StartGame();
        var hero = Hero(0, true);
        // Its body has zero gravity, so the copter stays where it is placed until the hero reaches
        // it.
        var copter = Piece<FlyComponent>(ComponentEnum.竹蜻蜓, 0, -3, c => c.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0);
        Wait(1.2f);
        Assert.Equal(hero.hedePoint, copter.transform.parent);
        Assert.Null(copter.GetComponent<Rigidbody2D>());
        // Once attached under hedePoint and stripped of its own body, the copter holds the hero at
        // −2, one unit above the floor. The hero keeps walking right meanwhile.
        Assert.Equal(-2f, hero.transform.position.y, 1);
        var x = hero.transform.position.x;
        Wait(0.5f);
        Assert.True(hero.transform.position.x > x + 0.3f);
        Assert.Equal(-2f, hero.transform.position.y, 1);
    }

    [Fact]
    public void ABalloonHoldsTheHeroUpOverItsBrokenBrickUntilItPops()
    {
        StartGame();
        var hero = Hero(-4.1f, true);
        var body = hero.gameObject;
        Click("Start");
        var balloon = Piece<BalloonComponent>(ComponentEnum.气球, -4.1f, -3);
        Wait(0.1f);
        // The balloon is taken into the hero's equipPlace on contact.
        Assert.Equal(hero.equipPlace, balloon.transform.parent);

        Tap(-4, -3.5f);
        Wait(1);
        Assert.Null(GameObject.Find("砖块 (1)"));
        // xunit's Assert.Equal uses Vector3.Equals, which compares components exactly rather than
        // with the tolerant ==. The hero must hang exactly at its start point although its brick
        // is gone.
        Assert.Equal(new Vector3(-4.1f, -3, 0), hero.transform.position);

        balloon.BeAttack();
        Wait(1);
        // Popping the balloon drops the hero, which dies below −4.
        Assert.True(balloon == null && hero == null);
        Assert.True(body.transform.position.y < -4);
    }

    [Fact]
    public void HeroTakesTheChosenSkinAndStrikesItsWinPoseWhenNoBadPersonIsLeft()
    {
        StartGame();
        var hero = Hero(-4.1f);
        // Child 5 is the current skin. After SwitchSkin a new skin takes that index and supplies
        // the hero's Animator.
        var old = hero.transform.GetChild(5).gameObject;
        AlveVioSingle<GameDataManager>.Get.GameData.PlayCurrSkinID = 103;
        hero.SwitchSkin();
        Wait(0.1f);
        Assert.True(old == null);
        Assert.Equal(hero.ani, hero.transform.GetChild(5).GetComponent<Animator>());
        // Exactly one weapon object is active under the new skin.
        Assert.Equal("狼牙棒", hero.weaponGos.Single(w => w.gameObject.activeSelf).name);

        Click("Start");
        // With the level's bad person killed through Death, the hero strikes the win pose within
        // 0.6 s, turned 180° about y, and stops moving.
        Object.FindObjectOfType<BadPersonComponent>().Death();
        Wait(0.6f);
        Assert.True(hero.ani.GetBool("win"));
        Assert.Equal(180f, hero.ani.transform.rotation.eulerAngles.y, 1);
        Assert.False(hero.是否可以移动);
    }
}
