/*
 * End-to-end play tests that boot the game with StartGame, drive it with named UI clicks,
 * world-space taps, drags and simulated waits, then check the outcome through the scene dump from
 * Show, the saved GameData, PlayerPrefs and the recorded Analytics and AndroidJavaObject calls.
 * Most tests press Start to reach the playing screen first. Assertions placed after a Wait depend
 * on the game's own delays and animations, so their timings are part of what is tested. Saved and
 * Count are shortcuts that reread the save and count live scene objects.
 */
using System.Linq;
using Umeng;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Calls JsonTool.Read on every access and keeps nothing, so each assertion sees what was last
    /// saved.
    /// </summary>
    static GameData Saved => JsonTool.Read<GameData>();

    /// <summary>
    /// Counts the objects FindObjectsOfType returns for T; the tests use 0 to show that every such
    /// object has been destroyed.
    /// </summary>
    static int Count<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>().Length;
    }

    [Fact]
    public void HomeSettingsOpenCloseAndKeepSoundAndVibration()
    {
        StartGame();
        var area = GameObject.Find("setting").GetComponent<RectTransform>();

        // The settings area grows from 96 to 300 high while open and shrinks back on close; the
        // half-second waits let the resize finish before sizeDelta is checked.
        Click("setting_But");
        Wait(0.5f);
        Assert.Equal(new Vector2(90, 300), area.sizeDelta);
        // Each click on audio_T flips AudioManagerOn_Off between 1 and 0, so two clicks bring it
        // back to 1; shark_T flips SharkOn_Off the same way.
        Click("audio_T");
        Assert.Equal(0, PlayerPrefs.GetInt("AudioManagerOn_Off"));
        Click("audio_T");
        Assert.Equal(1, PlayerPrefs.GetInt("AudioManagerOn_Off"));
        Click("shark_T");
        Assert.Equal(0, PlayerPrefs.GetInt("SharkOn_Off"));
        Click("close_But");
        Wait(0.5f);
        Assert.Equal(new Vector2(90, 96), area.sizeDelta);
    }

    [Fact]
    public void StartButtonOpensThePlayingScreenAndRecordsTheLevelStart()
    {
        StartGame();

        Click("Start");

        Assert.Contains("PlayingPanel(Clone)/level_text: 第1关", Show());
        Assert.DoesNotContain("HomePanel", Show());
        Assert.Equal(GameState.Play, GameManager.GameState);
        Assert.Contains("StartLevel 1", Analytics.Calls);
    }

    [Fact]
    public void TappingABrickBreaksItAndVibratesOnlyWhenVibrationIsOn()
    {
        int broken = 0;
        StartGame();
        // Counting BrokenEvent sends shows that the event arrives only once the brick is gone, not
        // at the moment of the tap.
        TypeEventSystem.Register<BrokenEvent>(_ => broken++);
        Click("Start");

        // At 0.3 s after the tap at (-3, -2.5) there has been one StartShock call and five bodies
        // named from 小碎石one exist, but no BrokenEvent has been sent yet.
        Tap(-3, -2.5f);
        Wait(0.3f);
        Assert.Equal(1, AndroidJavaObject.Calls.Count(c => c.Contains("StartShock")));
        Assert.Equal(5, Object.FindObjectsOfType<Rigidbody2D>().Count(b => b.name.StartsWith("小碎石one")));
        Assert.Equal(0, broken);
        // By 0.5 s the object 砖块 (2) is removed and exactly one BrokenEvent has been sent.
        Wait(0.2f);
        Assert.DoesNotContain("砖块 (2)", Show());
        Assert.Equal(1, broken);

        // With SharkOn_Off at 0 a second brick still breaks, but the StartShock count stays at 1.
        PlayerPrefs.SetInt("SharkOn_Off", 0);
        Tap(-3, -1.5f);
        Wait(0.5f);
        Assert.DoesNotContain("砖块 (3)", Show());
        Assert.Equal(1, AndroidJavaObject.Calls.Count(c => c.Contains("StartShock")));
    }

    [Fact]
    public void TapsOnNothingOrOnTheHomeScreenBreakNothing()
    {
        StartGame();
        // The first tap lands while the home screen is up and the tap at (0, 5) hits nothing, so
        // 砖块 (2) survives and no StartShock call is made.
        Tap(-3, -2.5f);
        Click("Start");
        Tap(0, 5);
        Wait(0.5f);

        Assert.Contains("砖块 (2)", Show());
        Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.Contains("StartShock"));
    }

    [Fact]
    public void KillingTheLastEnemyWinsAndRaisesTheSavedLevel()
    {
        StartGame();
        Click("Start");

        // After the brick tap, within ten seconds no BadPersonComponent remains and the hero's
        // animator has its win flag set.
        Tap(-3, -2.5f);
        Wait(10);
        Assert.Equal(0, Count<BadPersonComponent>());
        Assert.True(Object.FindObjectOfType<LeadingPersonComponent>().GetComponentInChildren<Animator>().GetBool("win"));
        Assert.True(GameObject.Find("胜利特效").activeSelf);
        // The settlement buttons appear two seconds later, by which time the save holds level 2
        // and FinishLevel 1 is logged.
        Wait(2);

        Assert.Contains("winShowBut/nextlevel [button]", Show());
        Assert.Equal(2, Saved.GameLevel);
        Assert.Contains("FinishLevel 1", Analytics.Calls);
    }

    [Fact]
    public void LosingTheHeroOpensTheLoseScreenTwoSecondsLater()
    {
        StartGame();
        Click("Start");

        // Tapping (-4, -3.5) leaves no hero within 1.5 s, yet the settlement panel is held back
        // until about two seconds after that.
        Tap(-4, -3.5f);
        Wait(1.5f);
        Assert.Equal(0, Count<LeadingPersonComponent>());
        Assert.DoesNotContain("SettlementPanel", Show());
        Wait(2);

        Assert.Contains("loseShowBut/restart [button]", Show());
        // The lose layout offers restart but not testRestart, counts one loss, and leaves the
        // saved level at 1.
        Assert.DoesNotContain("testRestart", Show());
        Assert.Equal(1, GameManager.LoseNum);
        Assert.Contains("FailLevel 1", Analytics.Calls);
        Assert.Equal(1, Saved.GameLevel);
    }

    [Fact]
    public void PlayingButtonsRestartNextJumpAndGoHome()
    {
        StartGame();
        Click("Start");

        // Of two quick ReStart clicks, the second only shows a tooltip; the two-second wait comes
        // before the next button is pressed.
        Click("ReStart");
        Click("ReStart");
        Assert.Contains("Tooltip(Clone)/Text: 等一会在点我！", Show());
        Wait(2);
        // With LoseNum at 3 the jump button is scaled above 1.05 once play starts; pressing it
        // moves to level 2, saves it, and the button returns to scale 1.
        GameManager.LoseNum = 3;
        Click("GoHome");
        Click("Start");
        Wait(0.5f);
        Assert.True(GameObject.Find("jump").transform.localScale.x > 1.05f);
        Click("jump");
        Assert.Contains("PlayingPanel(Clone)/level_text: 第2关", Show());
        Assert.Equal(2, Saved.GameLevel);
        Wait(0.5f);
        Assert.Equal(Vector3.one, GameObject.Find("jump").transform.localScale);

        Click("GoHome");
        Assert.Contains("HomePanel(Clone)/level_text: 第2关", Show());
        Click("Start");
        // Next settles the level as a win: after 2.1 s the win buttons show and the saved level
        // has advanced to 3.
        Click("Next");
        Wait(2.1f);
        Assert.Contains("winShowBut/nextlevel [button]", Show());
        Assert.Equal(3, Saved.GameLevel);
    }

    [Fact]
    public void SettlementButtonsPayTheAwardAndMoveOn()
    {
        StartGame();
        Click("Start");
        Click("Next");
        Wait(2.1f);

        // In this setup three only shows a tooltip; nextlevel pays 100, keeps the settlement panel
        // for a moment, then opens level 2.
        Click("three");
        Assert.Contains("Tooltip(Clone)/Text: 广告未准备好", Show());
        Click("nextlevel");
        Wait(1.1f);
        Assert.Equal(100, Saved.Moneny);
        Assert.Contains("SettlementPanel", Show());
        Wait(0.5f);
        Assert.Contains("PlayingPanel(Clone)/level_text: 第2关", Show());

        Click("Next");
        Wait(2.1f);
        // home pays another 100, making 200, and returns to the home panel showing level 3.
        Click("home");
        Wait(1.6f);
        Assert.Contains("HomePanel(Clone)/level_text: 第3关", Show());
        Assert.Equal(200, Saved.Moneny);

        Click("Start");
        Click("Next");
        Wait(2.1f);
        // testRestart replays the level just won, level 3, without advancing.
        Click("testRestart");
        Assert.Contains("PlayingPanel(Clone)/level_text: 第3关", Show());
    }

    [Fact]
    public void LoseScreenRestartReplaysTheSameLevel()
    {
        StartGame();
        Click("Start");
        // After the hero is lost, restart rebuilds level 1 with the hero and one enemy back in the
        // scene.
        Tap(-4, -3.5f);
        Wait(5);

        Click("restart");

        Assert.Contains("PlayingPanel(Clone)/level_text: 第1关", Show());
        Assert.Contains("好人 (好人)", Show());
        Assert.Equal(1, Count<BadPersonComponent>());
    }

    [Fact]
    public void ShopChoosesUnlocksAndReskins()
    {
        StartGame();
        var hero = Object.FindObjectOfType<LeadingPersonComponent>();
        Click("openShop_But");
        Assert.Contains("playShopPanel/page/skinGrid(Clone) [on]", Show());

        // randUnlock costs 2000: with 0 money it only shows a tooltip, with exactly 2000 it spends
        // all of it. adUnlock then unlocks another skin, so two of ids 101 to 106 carry
        // PlayerPrefs flag 1.
        Click("randUnlock");
        Assert.Contains("Tooltip(Clone)/Text: 钱不够了", Show());
        GameManager.AddMoneny(2000);
        Click("randUnlock");
        Assert.Equal(0, Saved.Moneny);
        Click("adUnlock");
        var unlocked = Enumerable.Range(101, 6).Where(id => PlayerPrefs.GetInt(id.ToString()) == 1).ToList();
        Assert.Equal(2, unlocked.Count);

        var oldSkin = hero.GetComponentInChildren<Animator>();
        // The cell of skin id s is index s - 99, so 101 is cell 2 and 106 is cell 7. Choosing it
        // saves the id, destroys the old animator object and gives the hero a new one.
        Click("skinGrid(Clone)", unlocked[0] - 99);
        Wait(0.1f);
        Assert.Equal(unlocked[0], Saved.PlayCurrSkinID);
        Assert.True(oldSkin == null);
        Assert.NotNull(hero.GetComponentInChildren<Animator>());

        // The enemy tab shows its own grid, and the enemy already wears prefab 200.
        Click("enemyToggle");
        Assert.Contains("enemyShopPanel/page/skinGrid(Clone) [on]", Show());
        Assert.Equal("200(Clone)", Object.FindObjectOfType<BadPersonComponent>().GetComponentInChildren<Animator>().name);
        Click("closePanelBut");
        Assert.DoesNotContain("ShopPanel", Show());
    }

    [Fact]
    public void ShopPagesTurnOneASwipeAndSkin106DressesTheHeroAndTheModel()
    {
        StartGame();
        var hero = Object.FindObjectOfType<LeadingPersonComponent>();
        Click("openShop_But");
        // Six adUnlock clicks unlock all six hero skins, 106 included.
        for (int i = 0; i < 6; i++)
        {
            Click("adUnlock");
        }
        var pages = GameObject.Find("playShopPanel").transform;

        // Swipes of +150 on the first page stay at x 0, and two swipes of -200 reach -600 once and
        // go no further.
        foreach (var (dx, x) in new[] { (150f, 0f), (150f, 0f), (-200f, -600f), (-200f, -600f) })
        {
            Drag("playShopPanel", dx);
            Wait(0.4f);
            Assert.Equal(x, pages.localPosition.x);
        }
        Click("skinGrid(Clone)", 7);
        // Skin 106 dresses both the hero and a second animator, giving two objects named
        // 106(Clone).
        Assert.Equal("106(Clone)", hero.GetComponentInChildren<Animator>().name);
        Assert.Equal(2, Object.FindObjectsOfType<Animator>().Count(a => a.name == "106(Clone)"));
    }

    [Fact]
    public void SoundEffectsReuseTheirSourcesAndMuteStopsThem()
    {
        StartGame();
        var audio = AudioManager.Get;
        int Sources() => audio.GetComponents<AudioSource>().Length;

        // Playing the same clip twice leaves a single AudioSource on the manager, and it is
        // playing again.
        audio.PlaySound("爆炸");
        Wait(0.5f);
        audio.PlaySound("爆炸");
        Wait(0.1f);
        Assert.Equal(1, Sources());
        Assert.True(audio.GetComponent<AudioSource>().isPlaying);

        // With sound switched off, a new PlaySound does not start the source.
        audio.SetAudioOn_Off(false);
        Wait(0.5f);
        audio.PlaySound("爆炸");
        Wait(0.1f);
        Assert.False(audio.GetComponent<AudioSource>().isPlaying);

        audio.SetAudioOn_Off(true);
        // Background music plays on the last-listed source, loops, takes the set volume and stops
        // on PauseBg.
        audio.PlayBg("bg");
        var bg = audio.GetComponents<AudioSource>().Last();
        Assert.True(bg.isPlaying && bg.loop);
        audio.SetBgVolume(0.5f);
        Assert.Equal(0.5f, bg.volume);
        audio.PauseBg();
        Assert.False(bg.isPlaying);
    }
}
