/*
 * Rule-level tests that call game systems directly: money limits, level replay past the configured
 * ones, the UI stack, the type event bus, line-of-sight ordering, contact rules between pieces,
 * analytics clamping, geometry helpers and JSON saving. Piece builds bare scene objects for the
 * physics tests, all at y 50 on one horizontal line. Tests that need managers or a loaded level
 * call StartGame first.
 */
using System.Collections.Generic;
using System.Linq;
using Umeng;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// Builds the object inactive and activates it only after componentEnum is set, so T's Awake
    /// and OnEnable already see its kind; body adds a zero-gravity Rigidbody2D so the piece can
    /// register contacts without falling.
    /// </summary>
    static T Piece<T>(ComponentEnum kind, float x, bool trigger = false, bool body = false) where T : ComponentBase
    {
        var go = new GameObject(kind.ToString());
        go.SetActive(false);
        go.transform.position = new Vector3(x, 50, 0);
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        if (body)
        {
            go.AddComponent<Rigidbody2D>().gravityScale = 0;
        }
        var piece = go.AddComponent<T>();
        piece.componentEnum = kind;
        go.SetActive(true);
        return piece;
    }

    [Fact]
    public void ASpendLargerThanTheBalanceChangesNothing()
    {
        StartGame();

        // Spending 80 from 50 returns false and leaves both the saved and the in-memory balance
        // alone; spending exactly 50 succeeds and reaches 0.
        Assert.True(GameManager.AddMoneny(50));
        Assert.False(GameManager.AddMoneny(-80));
        Assert.Equal(50, JsonTool.Read<GameData>().Moneny);
        Assert.True(GameManager.AddMoneny(-50));
        Assert.Equal(0, GameDataManager.Get.GameData.Moneny);
        Assert.Contains("sumMoneny_text: 0", Show());
    }

    [Fact]
    public void ALevelPastTheConfiguredOnesReplaysUpperLevelIdWhichWraps()
    {
        // Saved level 3 with UpperLevelID 2 loads Level 2. Winning saves level 4 and keeps
        // UpperLevelID at 2, and the next level loads Level 2 again.
        JsonTool.Save(new GameData { GameLevel = 3, UpperLevelID = 2 });
        StartGame();
        Assert.Equal("Level 2(Clone)", Object.FindObjectOfType<GameLevelController>().name);

        GameManager.Settlement(true);
        Wait(2.1f);
        Assert.Equal(4, JsonTool.Read<GameData>().GameLevel);
        Assert.Equal(2, JsonTool.Read<GameData>().UpperLevelID);

        GameManager.NextLevel();
        Wait(0.1f);
        Assert.Equal("Level 2(Clone)", Object.FindObjectOfType<GameLevelController>().name);
    }

    [Fact]
    public void TheUIStackHidesAndClearsOnlyFromTheTop()
    {
        StartGame();
        var ui = UIManager.Get;
        var home = ui.GetPanel<HomePanel>();

        // GetPanel creates PropsPanel hidden. HideUI hides HomePanel even under the shop. Later
        // ClearUI<ShopPanel> leaves the shop because HomePanel is on top, while ClearUI<HomePanel>
        // destroys it.
        var props = ui.GetPanel<PropsPanel>();
        Assert.False(props.gameObject.activeSelf);
        var shop = ui.OpenUI<ShopPanel>();
        ui.HideUI<HomePanel>();
        Assert.False(home.gameObject.activeSelf);
        ui.HideStackLastUI();
        Assert.False(shop.gameObject.activeSelf);
        ui.OpenUI<HomePanel>();
        ui.ClearUI<ShopPanel>();
        ui.ClearUI<HomePanel>();
        // Extra HideStackLastUI calls on an emptied stack, and HideUI on a panel never opened,
        // must not throw.
        ui.HideStackLastUI();
        ui.HideStackLastUI();
        ui.HideUI<SettlementPanel>();
        // Destroy takes effect only at frame end, hence the short wait before the == null checks.
        Wait(0.05f);

        Assert.True(shop != null);
        Assert.True(home == null);
        Assert.False(props.gameObject.activeSelf);
        // Reopening HomePanel after it was cleared builds a fresh one showing level 1.
        ui.OpenUI<HomePanel>();
        Assert.Contains("HomePanel(Clone)/level_text: 第1关", Show());
    }

    [Fact]
    public void TypeEventsRunOncePerRegistrationUntilUnregisteredOrCleared()
    {
        int count = 0;
        System.Action<RefreshMoneny> onRefresh = _ => count++;

        // Registering one handler twice makes a send run it twice; each UnRegisterEvent removes
        // one registration, so the three sends run it 2, 1 and 0 times, for 3 in all.
        TypeEventSystem.Register(onRefresh);
        TypeEventSystem.Register(onRefresh);
        TypeEventSystem.SendEvent<RefreshMoneny>();
        TypeEventSystem.UnRegisterEvent(onRefresh);
        TypeEventSystem.SendEvent<RefreshMoneny>();
        TypeEventSystem.UnRegisterEvent(onRefresh);
        TypeEventSystem.SendEvent<RefreshMoneny>();
        Assert.Equal(3, count);

        TypeEventSystem.Register(onRefresh);
        // Clear drops every handler, so the instance overload of SendEvent then runs none.
        TypeEventSystem.Clear();
        TypeEventSystem.SendEvent(new RefreshMoneny());
        Assert.Equal(3, count);
    }

    [Fact]
    public void ANearerBlockerHidesATargetButAnAirWallDoesNot()
    {
        // The 空气墙 at x 1 is passed over and the 坏人 at x 3 is found; a 砖块 at x 2 then blocks it and
        // the lookup fails with a default hit.
        Piece<ComponentBase>(ComponentEnum.空气墙, 1);
        var target = Piece<ComponentBase>(ComponentEnum.坏人, 3);
        var kinds = new List<ComponentEnum> { ComponentEnum.坏人 };

        Assert.True(Physics2D.LinecastAll(new Vector2(0, 50), new Vector2(10, 50)).IsOrderComponentEnum(kinds, out ComponentBase found));
        Assert.Same(target, found);

        Piece<ComponentBase>(ComponentEnum.砖块, 2);
        Assert.False(Physics2D.LinecastAll(new Vector2(0, 50), new Vector2(10, 50)).IsOrderComponentEnum(kinds, out RaycastHit2D hit));
        Assert.Null(hit.collider);
    }

    [Fact]
    public void LevelsAbove200AreReportedAs200()
    {
        var statistics = StatisticsManager.Get;
        // Levels above 200 are sent as 200; lower ones pass through unchanged.
        statistics.StartLevel(201);
        statistics.FinishLevel(199);
        statistics.FailLevel(7);

        Assert.Equal(new[] { "StartLevel 200", "FinishLevel 199", "FailLevel 7" }, Analytics.Calls);
    }

    [Fact]
    public void ContactsReachAPieceThroughItsListsAndTriggerKind()
    {
        // Each 砖块 or 子弹 body shares x with the piece above. The 地刺 listing 砖块 in
        // CanInfluenceComponent destroys its brick; the one with canORno false and 砖块 in
        // NoInfluenceComponent does not. The trigger TNT destroys its 子弹 and itself, the
        // non-trigger one neither, and the 墙 at 10.5 is destroyed.
        StartGame();
        var whitelist = Piece<SunkensComponent>(ComponentEnum.地刺, 0);
        whitelist.CanInfluenceComponent.Add(ComponentEnum.砖块);
        var blacklist = Piece<SunkensComponent>(ComponentEnum.地刺, 10);
        blacklist.canORno = false;
        blacklist.NoInfluenceComponent.Add(ComponentEnum.砖块);
        var triggered = Piece<TNTComponent>(ComponentEnum.TNT, 20, trigger: true);
        var collided = Piece<TNTComponent>(ComponentEnum.TNT, 30);
        triggered.ExplodeFpx = collided.ExplodeFpx = Resources.Load<GameObject>("texiao/爆炸特效");
        var pieces = new[] { 0f, 10f, 20f, 30f }.Select(x => Piece<ComponentBase>(x < 20 ? ComponentEnum.砖块 : ComponentEnum.子弹, x, body: true)).ToList();
        var wall = Piece<ComponentBase>(ComponentEnum.墙, 10.5f, body: true);
        Wait(0.1f);

        Assert.Equal(new[] { true, false, true, false }, pieces.Select(p => p == null));
        Assert.True(wall == null);
        Assert.True(triggered == null);
        Assert.True(collided != null);
        Assert.True(whitelist != null && blacklist != null);
    }

    [Fact]
    public void TriangulateCutsAConcavePolygonInsideItsOutline()
    {
        // The outline dips to (1, 1): a 2 by 2 square, area 4, minus a notch of area 1. Three
        // triangles must total 3, and none may cover (1, 1.8), which lies in the notch.
        var outline = new[] { new Vector3(0, 2), new Vector3(1, 1), new Vector3(2, 2), new Vector3(2, 0), new Vector3(0, 0) };
        var triangles = new List<int>();
        Triangulate.Execute(outline, 0, 5, triangles);

        var corners = triangles.Select(i => (Vector2)outline[i]).Chunk(3).ToList();
        Assert.Equal(3, corners.Count);
        // Each triangle's area is half the absolute cross product of two of its edges.
        Assert.Equal(3f, corners.Sum(t => Mathf.Abs((t[1].x - t[0].x) * (t[2].y - t[0].y) - (t[1].y - t[0].y) * (t[2].x - t[0].x)) / 2), 4);
        Assert.DoesNotContain(corners, t => Triangulate.TriangleContainsPoint(t[0], t[1], t[2], new Vector2(1, 1.8f)));
    }

    [Fact]
    public void CalculateCicularFindsTheCircumcentre()
    {
        // For (0,0), (4,0), (0,2) the right angle is at the origin, so the circumcentre is the
        // hypotenuse midpoint, (2, 1).
        jisuan.CalculateCicular(new Vector2(0, 0), new Vector2(4, 0), new Vector2(0, 2), out float x, out float y);

        Assert.Equal(2f, x, 4);
        Assert.Equal(1f, y, 4);
    }

    [Fact]
    public void JsonToolReadsBackWhatItSavedOrAFreshDefault()
    {
        // A saved GameData reads back with unset fields at their defaults, such as UpperLevelID 1.
        // A missing name gives a fresh default of 0 money, level 1 and skin 100, and a named slot
        // is kept apart from the default one.
        JsonTool.Save(new GameData { Moneny = 77, GameLevel = 5 });

        var saved = JsonTool.Read<GameData>();
        Assert.Equal((77, 5, 1), (saved.Moneny, saved.GameLevel, saved.UpperLevelID));
        var fresh = JsonTool.Read<GameData>("missing");
        Assert.Equal((0, 1, 100), (fresh.Moneny, fresh.GameLevel, fresh.PlayCurrSkinID));
        JsonTool.Save(new GameData { Moneny = 12 }, "slot");
        Assert.Equal(12, JsonTool.Read<GameData>("slot").Moneny);
    }

    [Fact]
    public void GetRemarkGivesTheRemarkOrTheName()
    {
        // A value with a remark returns the remark; one without falls back to its name.
        Assert.Equal("默认值空的", StatisticsConfig.EventId.Empty.GetRemark());
        Assert.Equal("DownLoadCSJTaskNum", StatisticsConfig.EventId.DownLoadCSJTaskNum.GetRemark());
    }
}
