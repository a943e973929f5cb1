/*
 * Exercises level mechanisms one by one: TNT; a switch and the parts it turns on; volcano, wind
 * and ice piton; platforms; water, oil and spring; electrode and javelin; and the knock cube of
 * level 20. Each piece is built with the local Piece helper, time is stepped with Wait, and the
 * test checks what was destroyed, moved, scaled or coloured. Each test works in its own stretch of
 * x and moves or clones the level's bad person into it. Every test calls StartGame first, because
 * Piece parents under the level controller that the start builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lean.Pool;
using UnityEngine;
using Xunit;
using static ComponentEnum;
using Object = UnityEngine.Object;

public class PieceTests : GameTest
{
    /// <summary>
    /// Builds a piece as a level holds it: inactive under the level, a 1x1 box, its script and
    /// fields, then activated so that Awake and Start run as on a level load.
    /// </summary>
    static T Piece<T>(ComponentEnum kind, float x, float y, Action<T> setup = null) where T : ComponentBase
    {
        var go = new GameObject(kind.ToString());
        go.SetActive(false);
        // The piece is parented while inactive and before positioning. The position is world
        // space, so the piece lands at x, y whatever the level's own offset.
        go.transform.SetParent(Object.FindObjectOfType<GameLevelController>().transform);
        go.transform.position = new Vector3(x, y, 0);
        // Unlike HeroTests.Piece, this adds no muzzle, skin or trigger flag, and
        // CanInfluenceComponent is left as the component sets it.
        go.AddComponent<BoxCollider2D>();
        var piece = go.AddComponent<T>();
        piece.componentEnum = kind;
        setup?.Invoke(piece);
        go.SetActive(true);
        return piece;
    }

    [Fact]
    public void TntSetOffByABulletKillsDisposesPushesAndChains()
    {
        StartGame();
        var bad = Object.FindObjectOfType<BadPersonComponent>();
        bad.transform.position = new Vector3(21, -1, 0);
        // Both bombs share this setup: the explosion effect, and the kinds an explosion may act
        // on.
        Action<TNTComponent> tntSetup = t =>
        {
            t.ExplodeFpx = Resources.Load<GameObject>("texiao/爆炸特效");
            t.CanInfluenceComponent = new List<ComponentEnum> { 坏人, TNT, 铁块, 木条, 墙 };
        };
        var tnt = Piece(TNT, 20, 0, tntSetup);
        // The second bomb sits 1.2 right of and 1.2 above the first, and the first blast must set
        // it off.
        var chained = Piece(TNT, 21.2f, 1.2f, tntSetup);
        var wood = Piece<WoodComponent>(木条, 18.5f, 0);
        var wall = Piece<ComponentBase>(墙, 20, 1.5f);
        var iron = Piece<IronCubeComponent>(铁块, 19, -1);
        // This iron block is level with the second bomb, 1.8 to its right, and has a gravity-free
        // body. A push from that blast therefore shows up as a rightward velocity.
        var pushed = Piece<IronCubeComponent>(铁块, 23, 1.2f, p => p.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0);
        // One short step lets every piece run Start before the bullet appears.
        Wait(0.05f);

        // The bullet appears right on the first bomb.
        var bullet = Object.Instantiate(Resources.Load<GameObject>("子弹"), new Vector3(20, 0, 0), Quaternion.identity);
        Wait(0.3f);

        Assert.True(bullet == null && tnt == null && chained == null && wall == null);
        Assert.True(bad == null);
        // The wood breaks, but the iron block caught in the same blasts survives.
        Assert.True(wood == null && iron != null);
        var names = Object.FindObjectsOfType<Transform>().Select(t => t.name).ToList();
        // The wood leaves four chunks, and each of the two bombs leaves one explosion effect.
        Assert.Equal(4, names.Count(n => n == "木头碎块1(Clone)"));
        Assert.Equal(2, names.Count(n => n == "爆炸特效(Clone)"));
        Assert.True(pushed.GetComponent<Rigidbody2D>().velocity.x > 10);
    }

    [Fact]
    public void TheSwitchTurnsOnTntDoorSpikesLaserAndGlovesWhenTheHeroStepsOnIt()
    {
        StartGame();
        var level = Object.FindObjectOfType<GameLevelController>().transform;
        var bad = Object.FindObjectOfType<BadPersonComponent>();
        // These are clones of the level's bad person: one for the spikes at x 36 and one for the
        // glove near x 43.
        var spiked = Object.Instantiate(bad.gameObject, new Vector3(36, 0.6f, 0), Quaternion.identity, level).GetComponent<BadPersonComponent>();
        var punched = Object.Instantiate(bad.gameObject, new Vector3(43, -0.45f, 0), Quaternion.identity, level).GetComponent<BadPersonComponent>();
        var tnt = Piece<TNTComponent>(TNT, 32, 0, t => t.ExplodeFpx = Resources.Load<GameObject>("texiao/爆炸特效"));
        // The door is built as a wall (墙) and is to turn to 90°.
        var door = Piece<RotationDoorComponent>(墙, 34, 0, d => d.EndRotation = 90);
        var raised = new GameObject("raised").transform;
        raised.SetParent(level);
        raised.position = new Vector3(0, 1, 0);
        // Piece places the spikes at world (36, 0). Moving them under raised keeps that world
        // position, which is local y −1.
        var spikes = Piece<SunkensComponent>(地刺, 36, 0, s =>
        {
            s.transform.SetParent(raised);
            s.CanInfluenceComponent = new List<ComponentEnum> { 坏人 };
        });
        // Each laser turns by the given angle and owns its flame as a child at its local origin.
        // Walls are on its trigger list and bad persons on its influence list.
        LaserComponent Laser(float x, float y, float turn, Transform flame) => Piece<LaserComponent>(激光, x, y, l =>
        {
            l.transform.eulerAngles = new Vector3(0, 0, turn);
            l.HuoYanEff = flame;
            flame.SetParent(l.transform, false);
            l.CanTriggerEnum = new List<ComponentEnum> { 墙 };
            l.CanInfluenceComponent = new List<ComponentEnum> { 坏人 };
        });
        var flame = new GameObject("HuoYanEff").transform;
        var laser = Laser(38, 0, 0, flame);
        // Upright laser at x 38: the bad person at y 2 lies between the laser and a wall at y 4.
        Piece<ComponentBase>(墙, 38, 4);
        var lasered = Piece<ComponentBase>(坏人, 38, 2);
        var leftFlame = new GameObject("HuoYanEff").transform;
        // The 90° turn points this laser's local up to the left along y 3. A bad person stands at
        // 45 and a wall at 43, four units off, as for the upright laser.
        var leftLaser = Laser(47, 3, 90, leftFlame);
        Piece<ComponentBase>(墙, 43, 3);
        var leftLasered = Piece<ComponentBase>(坏人, 45, 3);
        var gloves = new GameObject("拳套").transform;
        gloves.SetParent(level);
        gloves.position = new Vector3(40, 0, 0);
        // The glove's parent gets a 底座 child and a 木条 stick turned −90°, with a tip 0.64 along the
        // stick's local y.
        new GameObject("底座").transform.SetParent(gloves, false);
        var stick = new GameObject("木条").transform;
        stick.SetParent(gloves, false);
        stick.localEulerAngles = new Vector3(0, 0, -90);
        new GameObject("tip").transform.SetParent(stick, false);
        stick.GetChild(0).localPosition = new Vector3(0, 0.64f, 0);
        var glove = Piece<GlovesComponent>(拳套, 41, 0, g =>
        {
            g.transform.SetParent(gloves);
            g.transform.localEulerAngles = new Vector3(0, 0, -90);
            g.CanInfluenceComponent = new List<ComponentEnum> { 坏人 };
        });
        Piece<ComponentBase>(地板, 43, -1);
        Piece<ComponentBase>(墙, 45, 0);
        var switcher = Piece<SwitchComponent>(开关, 30, 0, s =>
        {
            new GameObject("polySurface7").transform.SetParent(s.transform, false);
            s.CanInfluenceComponent = new List<ComponentEnum> { 好人 };
            // These are the six parts the switch turns on when the hero (好人) steps on it.
            s.OffComponentBases = new List<OnOrOffComponentBase> { tnt, door, spikes, laser, leftLaser, glove };
        });
        Wait(1);

        // For a second before the hero arrives nothing fires: every target lives, the flame is off
        // and the stick keeps y scale 1.
        Assert.True(tnt != null && spiked != null && punched != null && lasered != null && leftLasered != null);
        Assert.False(flame.gameObject.activeSelf);
        Assert.Equal(1, stick.localScale.y);

        Object.FindObjectOfType<LeadingPersonComponent>().transform.position = new Vector3(30, 0.7f, 0);
        // The spiked bad person is raised to y 1 while the hero lands on the switch at (30, 0.7).
        spiked.transform.position = new Vector3(36, 1, 0);
        Wait(1.2f);

        Assert.True(tnt == null && spiked == null && punched == null && lasered == null && leftLasered == null);
        Assert.True(flame.gameObject.activeSelf);
        // Both flames stretch to y scale 8, each with its wall four units along its line.
        Assert.Equal(8, flame.localScale.y, 3);
        Assert.Equal(8, leftFlame.localScale.y, 3);
        Assert.Equal(90, door.transform.eulerAngles.z, 3);
        // The spikes end at world y 0.06, and the switch's top sinks to local y −0.095.
        Assert.Equal(0.06f, spikes.transform.position.y, 3);
        Assert.Equal(-0.095f, switcher.transform.Find("polySurface7").localPosition.y, 3);
    }

    [Fact]
    public void VolcanoWindAndIcePitonReachTheFirstBlockOnTheirLine()
    {
        StartGame();
        var flame = new GameObject("HuoYanEff").transform;
        Piece<VolcanoComponent>(火山, 50, 0, v =>
        {
            v.HuoYanEff = flame;
            v.CanInfluenceComponent = new List<ComponentEnum> { 坏人 };
        });
        // On the volcano's line up x 50 stand a bad person at y 2, an iron block at 5.1 and a
        // second bad person at 7 above the block.
        var burnt = Piece<ComponentBase>(坏人, 50, 2);
        Piece<IronCubeComponent>(铁块, 50, 5.1f);
        var sheltered = Piece<ComponentBase>(坏人, 50, 7);
        var feng = new GameObject("feng").transform;
        var fengP = new GameObject("fengP").transform;
        // The wind at x 60 has 延伸 set. The wall's center at 54.9 is 5.1 away, half of 10.2. The
        // scopes are therefore expected at 0.5 × 0.4 = 0.2 and 0.5 × 1.8 = 0.9 in x.
        Piece<WindCompont>(风, 60, 0, w =>
        {
            w.fengScope = feng;
            w.fengPScope = fengP;
            w.延伸 = true;
        });
        Piece<ComponentBase>(墙, 54.9f, 0);
        var bad = Object.FindObjectOfType<BadPersonComponent>();
        bad.transform.position = new Vector3(70, -0.5f, 0);
        // The floor under the bad person is widened to 2 × 1.
        Piece<ComponentBase>(地板, 70, -1).GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
        // The piton hangs at y 4, turned 180°, with a thin 2 × 0.2 box. It reacts to the bad
        // person and acts on it and on the floor.
        var piton = Piece<IcePitonCompont>(冰锥, 70, 4, p =>
        {
            p.transform.eulerAngles = new Vector3(0, 0, 180);
            p.GetComponent<BoxCollider2D>().size = new Vector2(2, 0.2f);
            p.CanTriggerEnum = new List<ComponentEnum> { 坏人 };
            p.CanInfluenceComponent = new List<ComponentEnum> { 坏人, 地板 };
            // Two gravity-free shards get 0.3 boxes. After the 180° turn, their local (−0.2, 0.6)
            // and (0.9, 0.6) land below the piton, at world (70.2, 3.4) and (69.1, 3.4).
            foreach (var x in new[] { -0.2f, 0.9f })
            {
                var shard = new GameObject("shard", typeof(Rigidbody2D), typeof(BoxCollider2D)).transform;
                shard.SetParent(p.transform, false);
                shard.localPosition = new Vector3(x, 0.6f, 0);
                shard.GetComponent<Rigidbody2D>().gravityScale = 0;
                shard.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            }
        });
        // Console output during this half second is captured, so any printed exception fails the
        // test.
        var log = Logged(() => Wait(0.5f));

        Assert.DoesNotContain("Exception", log);
        Assert.True(burnt == null && sheltered != null);
        // The flame's z scale must come to 1.25, and the bad person above the iron block survives.
        Assert.Equal(1.25f, flame.localScale.z, 3);
        Assert.Equal(5.1f / 10.2f * 0.4f, fengP.localScale.x, 3);
        Assert.Equal(5.1f / 10.2f * 1.8f, feng.localScale.x, 3);
        Assert.True(bad == null);
        // The piton loses its collider and at least one of its two shards.
        Assert.True(piton.GetComponent<Collider2D>() == null && piton.transform.childCount < 2);
    }

    [Fact]
    public void TheHeroLandingMovesOrStopsThePlatforms()
    {
        StartGame();
        var level = Object.FindObjectOfType<GameLevelController>().transform;
        var hero = Object.FindObjectOfType<LeadingPersonComponent>().transform;
        // A 2 × 0.2 platform at x 80 with speed 2 is triggered by the hero (好人) and casts its move
        // checks from its own transform.
        var upDown = Piece<UpDownPlatformComponent>(传送带, 80, 0, p =>
        {
            p.GetComponent<BoxCollider2D>().size = new Vector2(2, 0.2f);
            p.moveSpeed = 2;
            p.CanTriggerEnum = new List<ComponentEnum> { 好人 };
            p.moveLinecastPoints = new List<Transform> { p.transform };
        });
        // The wall at 84 goes on the soil layer. Its 1-wide box has its left face at 83.5.
        Piece<ComponentBase>(墙, 84, 0).gameObject.layer = LayerMask.NameToLayer("soil");
        var plink = new GameObject("plink").transform;
        var fixedUpDown = Piece<FixedUpDownPlatformComponent>(地板, 90, 0, p =>
        {
            plink.SetParent(p.transform, false);
            plink.localScale = new Vector3(1, 3, 1);
            // plink is stretched to 3 in y, with plinkPoint one unit up its local y, and the
            // bridge is expected to sit on that point.
            p.plink = plink.gameObject;
            p.plinkPoint = new GameObject("plinkPoint");
            p.plinkPoint.transform.SetParent(plink, false);
            p.plinkPoint.transform.localPosition = new Vector3(0, 1, 0);
            p.bridge = new GameObject("bridge");
            // A second box, a trigger offset 3 to the right, puts a 1 × 1 trigger around x 93.
            var trigger = p.gameObject.AddComponent<BoxCollider2D>();
            trigger.isTrigger = true;
            trigger.offset = new Vector2(3, 0);
        });
        var target = new GameObject("TargetPoint").transform;
        target.SetParent(level);
        target.position = new Vector3(100, -3, 0);
        var triggerDown = Piece<TriggerDownPlatformComponent>(地板, 100, 0, p =>
        {
            p.TargetPoint = target;
            p.CanTriggerEnum = new List<ComponentEnum> { 好人 };
        });
        Wait(0.3f);

        // With no one on it, the platform stays at 80. Meanwhile plink has shrunk from 3 to 1.3 in
        // y, and the bridge sits at plinkPoint.
        Assert.Equal(80, upDown.transform.position.x);
        Assert.Equal(1.3f, plink.localScale.y, 1);
        Assert.Equal(plink.GetChild(0).position, fixedUpDown.bridge.transform.position);

        hero.position = new Vector3(80, 0.2f, 0);
        Wait(2);

        // The speed turned negative before x 82.5, the point where the platform's right edge (82.5
        // + 1) would meet the wall's face at 83.5.
        Assert.True(upDown.moveSpeed < 0 && upDown.transform.position.x < 82.5f);

        hero.position = new Vector3(90, 0.6f, 0);
        Wait(0.3f);
        var stopped = plink.localScale.y;
        Wait(0.3f);

        // With the hero standing on it, plink's scale no longer changes over 0.3 s.
        Assert.Equal(stopped, plink.localScale.y);

        hero.position = new Vector3(93, 0, 0);
        Wait(0.3f);

        // Stepping into the side trigger at 93 sets plink moving again.
        Assert.NotEqual(stopped, plink.localScale.y);

        hero.position = new Vector3(100, 0.6f, 0);
        Wait(2);

        // This is exact vector equality: the hero's landing carries the platform all the way to
        // its target at y −3.
        Assert.Equal(target.position, triggerDown.transform.position);
    }

    [Fact]
    public void WaterFillsItsBoxOilBurnsOnceLitAndTheSpringLaunches()
    {
        StartGame();
        var level = Object.FindObjectOfType<GameLevelController>().transform;
        var waters = new GameObject("水父物体").transform;
        waters.SetParent(level);
        // Nine walls ring five open cells: (110, 0), (111, 0), (112, 0), (110, 1) and (111, 1).
        foreach (var (x, y) in new[] { (110, 2), (111, 2), (112, 1), (113, 0), (112, -1), (111, -1), (110, -1), (109, 0), (109, 1) })
        {
            Piece<ComponentBase>(墙, x, y);
        }
        // The water source starts at (110, 0), inside the ring, under the 水父物体 parent.
        Object.Instantiate(Resources.Load<GameObject>("上水"), new Vector3(110, 0, 0), Quaternion.identity, waters);
        var bad = Object.FindObjectOfType<BadPersonComponent>();
        bad.transform.position = new Vector3(120, 0.6f, 0);
        // The oil's flame mesh gets its own material, so its colour can be read after lighting.
        var fire = new GameObject("fire").AddComponent<MeshRenderer>();
        fire.sharedMaterial = new Material();
        Piece<OilComponent>(燃油, 120, 0, o =>
        {
            o.GetComponent<BoxCollider2D>().size = new Vector2(3, 1);
            fire.transform.SetParent(o.transform, false);
            // The 3 × 1 oil patch is triggered by a fireball and acts on fireballs and bad
            // persons.
            o.CanTriggerEnum = new List<ComponentEnum> { 火球 };
            o.CanInfluenceComponent = new List<ComponentEnum> { 火球, 坏人 };
        });
        // A clone of the bad person stands on the spring at 130, while the level's own one stands
        // on the oil at 120.
        var sprung = Object.Instantiate(bad.gameObject, new Vector3(130, 0.6f, 0), Quaternion.identity, level).GetComponent<Rigidbody2D>();
        var spring = Piece<SpringComponent>(弹簧, 130, 0, s =>
        {
            s.gameObject.AddComponent<Animator>();
            s.CanInfluenceComponent = new List<ComponentEnum> { 坏人 };
        });
        Wait(0.3f);

        Assert.True(sprung.velocity.y > 5 && sprung.transform.position.y > 0.6f);
        Assert.True(spring.GetComponent<Animator>().GetBool("tan"));
        // Unlit oil leaves the bad person standing on it alive.
        Assert.True(bad != null);

        // The fireball gets a Rigidbody2D with default gravity and drops onto the oil, which it
        // lights while being destroyed.
        var fireball = Piece<ComponentBase>(火球, 121, 1.5f, f => f.gameObject.AddComponent<Rigidbody2D>());
        Wait(0.5f);

        Assert.True(fireball == null && bad != null);
        Assert.Equal(Color.red, fire.material.color);

        // Once lit, the oil kills a bad person that touches it afterwards.
        bad.transform.position = new Vector3(120, 1, 0);
        Wait(0.5f);

        Assert.True(bad == null);
        // Water positions are rounded to whole cells, deduplicated and sorted by x and then y.
        // They must fill exactly the inside of the ring and nothing beyond it.
        var cells = Object.FindObjectsOfType<WaterComponent>().Select(w => (Mathf.RoundToInt(w.transform.position.x), Mathf.RoundToInt(w.transform.position.y))).Distinct().OrderBy(p => p);
        Assert.Equal(new[] { (110, 0), (110, 1), (111, 0), (111, 1), (112, 0) }, cells);
    }

    [Fact]
    public void TheElectrodeKillsUntilWoodBreaksItAndTheJavelinKillsThenStopsAtAWall()
    {
        StartGame();
        var level = Object.FindObjectOfType<GameLevelController>().transform;
        var bad = Object.FindObjectOfType<BadPersonComponent>();
        var lightning = new GameObject("正").AddComponent<LighteningScript>();
        // The electrode at (140, −1) has its 正 pole at world (138, 1) and its 负 pole at (142, 1).
        Piece<ElectrodeComponent>(电极, 140, -1, e =>
        {
            lightning.transform.SetParent(e.transform, false);
            lightning.transform.localPosition = new Vector3(-2, 2, 0);
            new GameObject("负").transform.SetParent(e.transform, false);
            e.transform.Find("负").localPosition = new Vector3(2, 2, 0);
            e.gameObject.AddComponent<LineRenderer>();
            e.gameObject.AddComponent<EdgeCollider2D>();
            e.CanInfluenceComponent = new List<ComponentEnum> { 坏人 };
        });
        // A clone at x 140 stands between the poles and is killed while the lightning script is
        // on.
        var shocked = Object.Instantiate(bad.gameObject, new Vector3(140, 1.2f, 0), Quaternion.identity, level).GetComponent<BadPersonComponent>();
        Wait(0.3f);

        Assert.True(shocked == null && lightning.enabled);

        // A wood bar at (139, 1) lies on the line between the poles. After it, a bad person at 141
        // survives, and the lightning script is off.
        Piece<WoodComponent>(木条, 139, 1);
        bad.transform.position = new Vector3(141, 1.2f, 0);
        Wait(0.3f);

        Assert.True(bad != null && !lightning.enabled);

        // The target stands on a floor at x 153, and a wall's left face at 154.5 lies on the
        // javelin's line at y 1.
        var speared = Object.Instantiate(bad.gameObject, new Vector3(153, 0.55f, 0), Quaternion.identity, level).GetComponent<BadPersonComponent>();
        Piece<ComponentBase>(地板, 153, 0.05f);
        Piece<ComponentBase>(墙, 155, 1);
        var javelin = LeanPool.Spawn(Resources.Load<GameObject>("镖枪")).GetComponent<JavelinCompont>();
        javelin.transform.position = new Vector3(150, 1, 0);
        Wait(0.05f);
        // Both javelins fly the same path shape to x 156. The second, at y 5, has nothing in its
        // way.
        javelin.StartCoroutine(javelin.MovePath(new[] { new Vector3(150, 1, 0), new Vector3(153, 1, 0), new Vector3(156, 1, 0) }, true));
        var other = LeanPool.Spawn(Resources.Load<GameObject>("镖枪")).GetComponent<JavelinCompont>();
        other.transform.position = new Vector3(150, 5, 0);
        other.StartCoroutine(other.MovePath(new[] { new Vector3(150, 5, 0), new Vector3(153, 5, 0), new Vector3(156, 5, 0) }, true));
        Wait(0.8f);

        Assert.True(speared == null);
        // Hitting the wall turns the javelin into a solid, falling body short of 155.
        Assert.True(javelin.transform.position.x < 155 && !javelin.GetComponent<Collider2D>().isTrigger);
        Assert.Equal(1, javelin.GetComponent<Rigidbody2D>().gravityScale);

        Wait(0.5f);

        Assert.True(javelin == null);
        // The unobstructed javelin reaches the end of its path and is deactivated rather than
        // destroyed.
        Assert.True(other.transform.position.x > 155.9f && !other.gameObject.activeSelf);
    }

    [Fact]
    public void OnTheTwentiethLevelTheKnockCubeTakesTheNextMaterialOnceAndAHitBrickPulses()
    {
        // This is saved before the start, so the fresh data folder from GameTest already holds
        // level 20 when the game loads.
        JsonTool.Save(new GameData { GameLevel = 20 });
        var cubeIds = new List<int>();
        // GameTest clears TypeEventSystem, so this handler sees only this test's cube events.
        TypeEventSystem.Register<GenerateCube>(e => cubeIds.Add(e.cubeID));
        StartGame();
        var five = Resources.Load<Material>("zhuans/MeshFilter/five");

        KnockCube cube = null;
        var log = Logged(() =>
        {
            // Cube creation runs inside Logged, so any printed exception fails the test.
            cube = Object.FindObjectOfType<GameLevelController>().GetKnockCubePath().GetComponent<KnockCube>();
            Wait(0.1f);
        });

        Assert.DoesNotContain("Exception", log);
        Assert.Equal("five(Clone)", cube.name);
        Assert.Equal("five (Instance)", cube.GetComponent<MeshRenderer>().sharedMaterial.name);
        Assert.Equal("five (Instance)", Object.FindObjectOfType<DestructibleTerrain>().GetComponentInChildren<MeshRenderer>().material.name);
        // The cube event fires exactly once, with id 1. The same value is stored under KnockEnum
        // and read back as five by a newly added level controller.
        Assert.Equal(new[] { 1 }, cubeIds);
        Assert.Equal(1, PlayerPrefs.GetInt("KnockEnum"));
        Assert.Equal(KnockEnum.five, new GameObject().AddComponent<GameLevelController>().knockenum);

        cube.Hit();
        Wait(0.5f);

        var tint = cube.GetComponent<MeshRenderer>().material.color;
        // The hit leaves full red with equal green and blue above 0.3, on the cube's own material
        // instance only. The shared five asset stays white.
        Assert.True(tint.r == 1 && tint.g > 0.3f && tint.g == tint.b);
        Assert.Equal(Color.white, five.color);
    }
}
