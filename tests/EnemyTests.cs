/*
 * Checks that each enemy kind kills a hero that cannot walk and holds no weapon. Each enemy gets
 * an attack rank and stands 0.8 to the hero's right, and it must start its attack, stand still and
 * kill the hero within about a second. A second test checks that a fire dragon burns the hero with
 * a single shot. Enemies are built with HeroTests.Piece, so StartGame has to run first for the
 * level and the hero to exist.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EnemyTests : GameTest
{
    [Theory]
    [InlineData(typeof(BadPersonComponent), ComponentEnum.坏人, AttackEnum.BadNear)]
    [InlineData(typeof(BadPersonComponent), ComponentEnum.坏人, AttackEnum.BadLong)]
    [InlineData(typeof(WolfComponent), ComponentEnum.狼, AttackEnum.WolfNear)]
    [InlineData(typeof(TigerCompont), ComponentEnum.老虎, AttackEnum.TigerNear)]
    [InlineData(typeof(BeeComponent), ComponentEnum.蜜蜂, AttackEnum.BeeNear)]
    [InlineData(typeof(SharkComponent), ComponentEnum.鲨鱼, AttackEnum.BeeNear)]
    [InlineData(typeof(TRexComponent), ComponentEnum.霸王龙, AttackEnum.TRexLongNear)]
    [InlineData(typeof(SwordLongComponent), ComponentEnum.剑龙, AttackEnum.SwordLongNear)]
    [InlineData(typeof(ThreeLongComponent), ComponentEnum.三角龙, AttackEnum.ThreeLongNear)]
    public void EachEnemyKillsAnUnarmedHeroBesideIt(Type type, ComponentEnum kind, AttackEnum rank)
    {
        StartGame();
        var hero = Object.FindObjectOfType<LeadingPersonComponent>();
        hero.transform.position = new Vector3(0, -3, 0);
        hero.是否可以移动 = false;
        hero.EquipWeapon(AttackEnum.Null);
        // Piece is generic, and the row gives its type only at run time, so reflection closes the
        // method over that type. The final null means no extra setup runs before the piece wakes.
        var enemy = (MoveAttackCompontBase)typeof(HeroTests).GetMethod("Piece").MakeGenericMethod(type)
            .Invoke(null, new object[] { kind, 0.8f, -3f, null });
        ((CanAttackEnum)enemy).AttackEnum = rank;
        (enemy as BadPersonComponent)?.bulletPrefab = Resources.Load<GameObject>("敌人的子弹");

        Wait(0.1f);
        Assert.True(enemy.ani.GetBool("attack"));
        Assert.False(enemy.CanMove);
        Wait(1);
        // Unity's overloaded == reports a destroyed component as null, which is how the hero's
        // death shows here.
        Assert.True(hero == null);
        Assert.False(enemy.IsDes);
    }

    [Fact]
    public void FireDragonBurnsTheFirstTargetOnItsLineOnceThenHasNoWeapon()
    {
        StartGame();
        var hero = Object.FindObjectOfType<LeadingPersonComponent>();
        hero.transform.position = new Vector3(0, -3, 0);
        hero.是否可以移动 = false;
        // The dragon starts 2 to the right of the hero. Adding 好人 to its trigger list lets the
        // hero set it off, and its effect point is its own muzzle.
        var dragon = HeroTests.Piece<FireLoongComponent>(ComponentEnum.火龙, 2, -3, d =>
        {
            d.CanTriggerEnum.Add(ComponentEnum.好人);
            d.huo = Resources.Load<GameObject>("texiao/爆炸特效");
            d.huoGo = d.muzzle;
        });

        Wait(0.1f);
        Assert.True(hero.IsDes);
        Assert.True(dragon.ani.GetBool("attack"));
        Assert.NotNull(dragon.transform.Find("爆炸特效(Clone)"));
        // One shot uses up the dragon's weapon, while the dragon itself survives.
        Assert.Null(dragon.GetComponentInChildren<FireLongWeapon>());
        Assert.True(dragon != null);
    }
}
