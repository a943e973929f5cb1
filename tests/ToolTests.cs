/*
 * Tests for tools, small scripts and pure helpers: the level snapshot panel, camera shake, several
 * touches in one frame, assorted scene components and logging. Components are mostly added to
 * inactive GameObjects and set up before activation, so their start-up code runs with those
 * settings. Results are read from the scene, the Logged output and the Analytics calls.
 */
using System;
using System.IO;
using System.Linq;
using Umeng;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolTests : GameTest
{
    [Fact]
    public void LevelToolSavesASnapshotPerLevelAndAClickLoadsALevel()
    {
        StartGame();

        var panel = UIManager.Get.OpenUI<LevlesToolPanel>();
        // Asking for level 119 fills the panel's three RawImages and writes 119.png to 121.png
        // under LevelsPNG; the short wait comes before the textures are checked.
        CamarmTool.Get.SetTextureByLevel(119, panel.go.transform.GetChild(0).GetComponent<RawImage>());
        Wait(0.15f);

        var buttons = panel.go.GetComponentsInChildren<RawImage>();
        Assert.Equal(3, buttons.Length);
        Assert.All(buttons, b => Assert.NotNull(b.texture));
        foreach (var level in new[] { 119, 120, 121 })
        {
            Assert.True(File.Exists(Path.Combine(Application.dataPath, "LevelsPNG", level + ".png")));
        }
        // Clicking the second texture loads Level 120 and hides the panel.
        Click("texture(Clone)", 2);
        Wait(0.1f);

        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("Level 120(Clone)", UnityEngine.Object.FindObjectOfType<GameLevelController>().name);
    }

    [Fact]
    public void CameraShakesWhenACallerStartsAndSettlesBack()
    {
        StartGame();
        var camera = Camera.main.transform;
        var rest = camera.localPosition;
        camera.gameObject.AddComponent<CameraShake>();
        var projectile = camera.gameObject.AddComponent<CameraShakeProjectile>();
        projectile.CamerShakeAnimator = camera.gameObject.AddComponent<Animator>();

        // The caller is set up while inactive so ProjectileShakeAmount 0.3 is in place on
        // activation; the camera moves within 0.05 s and is back at rest by 0.45 s.
        var caller = new GameObject("Shot");
        caller.SetActive(false);
        caller.AddComponent<CameraShakeCaller>().ProjectileShakeAmount = 0.3f;
        caller.SetActive(true);
        Wait(0.05f);
        Assert.NotEqual(rest, camera.localPosition);
        Wait(0.4f);
        Assert.Equal(rest, camera.localPosition);

        // ShakeCamera sets the CameraShakeTrigger bool on the assigned animator.
        projectile.ShakeCamera();
        Assert.True(projectile.CamerShakeAnimator.GetBool("CameraShakeTrigger"));
    }

    [Fact]
    public void EveryTouchOfAFrameBreaksTheBrickUnderIt()
    {
        StartGame();
        Click("Start");

        // Three touches are queued in the same frame, and every one breaks its brick, so of the
        // KnockCube objects only 砖块 (2) remains.
        foreach (var x in new[] { -4f, 4f })
        {
            Input.SimulateTouch(Camera.main.WorldToScreenPoint(new Vector3(x, -3.5f, 0)));
        }
        Input.SimulateTouch(Camera.main.WorldToScreenPoint(new Vector3(-3, -1.5f, 0)));
        Wait(0.6f);

        var bricks = UnityEngine.Object.FindObjectsOfType<KnockCube>();
        Assert.Equal(new[] { "砖块 (2)" }, bricks.Select(b => b.name));
    }

    [Fact]
    public void SmallScriptsDoTheirWorkOnTheScene()
    {
        StartGame();
        var go = new GameObject("Wheel");
        go.SetActive(false);
        go.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up }, triangles = new[] { 0, 1, 2 } };
        go.AddComponent<fsfsssss>();
        var body = go.AddComponent<Rigidbody>();
        body.useGravity = false;
        go.AddComponent<test>();
        var wheel = go.AddComponent<ExampleWheelController>();
        wheel.motionVectorRenderer = go.AddComponent<MeshRenderer>();
        wheel.motionVectorRenderer.sharedMaterial = new Material();
        // After activation the log holds the mesh's vertices and indices. The -20 spin ends with
        // maxAngularVelocity 100, a _MotionAmount of 0.2, and the object in positive x and y.
        var log = Logged(() =>
        {
            go.SetActive(true);
            Wait(0.05f);
            body.angularVelocity = new Vector3(-20, 0, 0);
            Wait(0.02f);
            // While WhetherOpen is false, LogHelper.Log writes nothing.
            LogHelper.WhetherOpen = false;
            LogHelper.Log("hidden");
            LogHelper.WhetherOpen = true;
            LogHelper.Log("shown");
            // The pause message and Program.Quit produce the last two analytics calls, onPause
            // then onKillProcess.
            GameObject.Find("UmengAndroidLifeCycleCallBack").SendMessage("OnApplicationPause", true);
            Program.Quit();
        });

        Assert.Contains("(0.00, 0.00, 0.00)--(1.00, 0.00, 0.00)--(0.00, 1.00, 0.00)--", log);
        Assert.Contains("0--1--2--", log);
        Assert.DoesNotContain("hidden", log);
        Assert.Contains("shown", log);
        Assert.True(go.transform.position.x > 0 && go.transform.position.y > 0);
        Assert.Equal(100f, body.maxAngularVelocity);
        Assert.Equal(0.2f, wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount")), 3);
        Assert.Equal(new[] { "onPause", "onKillProcess" }, Analytics.Calls.Skip(Analytics.Calls.Count - 2));
    }

    [Fact]
    public void PublicHelpersGiveTheirResults()
    {
        var animator = new GameObject("Dice").AddComponent<Animator>();
        var dice = ScriptableObject.CreateInstance<Common_RandomInt>();
        dice.intparameterName = "roll";
        dice.minMax = new Vector2(0, 3);
        // In thirty rolls with minMax (0, 3) only 0, 1 and 2 appear, so the upper bound is never
        // written.
        var rolls = Enumerable.Range(0, 30).Select(_ =>
        {
            dice.OnStateEnter(animator, default, 0);
            return animator.GetInteger("roll");
        }).ToList();

        Assert.Equal(new[] { 0, 1, 2 }, rolls.Distinct().OrderBy(r => r));
        Assert.Same(ClassSingle<GameData>.Get, ClassSingle<GameData>.Get);
        // Gives four 2-D corners at ±2, ordered bottom-left, bottom-right, top-right, top-left.
        Assert.Equal(new[] { new Vector2(-2, -2), new Vector2(2, -2), new Vector2(2, 2), new Vector2(-2, 2) }, Tool.GetCubePeakPoint(Vector3.zero, 2, 2, 2));
        // Quadratic Bezier at t 0.5 is 0.25·P0 + 0.5·P1 + 0.25·P2 = (0,0) + (0.5,1) + (0.5,0) =
        // (1, 1, 0).
        Assert.Equal(new Vector3(1, 1, 0), Tool.GetBezierPoint(0.5f, Vector3.zero, new Vector3(1, 2, 0), new Vector3(2, 0, 0)));
    }
}
