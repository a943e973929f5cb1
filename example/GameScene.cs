/*
 * Recreates in code the objects of the game scene that the scripts look up by name, tag or type.
 * It then adds the config manager with its three assets from Resources, and builds
 * PlaySceneControl last. PlaySceneControl is created inactive so that its private sceneBGSprites
 * array can be filled by reflection before SetActive(true) lets its Awake run. The order matters
 * because that Awake starts the game and expects everything above to exist already.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's scene held, as Unity would load it: the objects that the scripts find,
/// and last PlaySceneControl, whose Awake starts the game.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        var camera = new GameObject("Main Camera", typeof(Camera));
        // The MainCamera tag is what makes Camera.main return this camera, which Program's tap
        // command needs to turn world points into screen points.
        camera.tag = "MainCamera";
        new GameObject("bg", typeof(RectTransform), typeof(Image)).transform.SetParent(new GameObject("SceneBg").transform);
        new GameObject("胜利特效");
        var qiang = new GameObject("qiang").transform;
        new GameObject("铁墙 (1)").transform.SetParent(qiang);
        new GameObject("铁墙 (2)").transform.SetParent(qiang);
        new GameObject("New Text", typeof(TextMesh));
        new GameObject("EventSystem", typeof(EventSystem));

        var config = new GameObject("GameConfigManager").AddComponent<GameConfigManager>();
        config.GameDataConfig = Resources.Load<GameDataConfig>("Config/GameDataConfig");
        config.ShopSkinConfig = Resources.Load<ShopSkinConfig>("Config/ShopSkinConfig");
        config.GameLevelsConfig = Resources.Load<GameLevelsConfig>("Config/GameLevelsConfig");

        new GameObject("HitPointer", typeof(HitPointer));
        new GameObject("UmengAndroidLifeCycleCallBack", typeof(UmengAndroidLifeCycleCallBack));

        var control = new GameObject("PlaySceneControl");
        control.SetActive(false);
        var playSceneControl = control.AddComponent<PlaySceneControl>();
        typeof(PlaySceneControl).GetField("sceneBGSprites", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(playSceneControl, new[] { Resources.Load<Sprite>("SceneBG/bg0"), Resources.Load<Sprite>("SceneBG/bg1") });
        control.SetActive(true);
    }
}
