/*
 * Drives the whole example scene the way a player would and checks what it shows. Each test resets
 * saved settings and scheduled notifications, builds the scene, and runs frames through the static
 * engine. It then clicks objects by name and reads the screen as lines of "path: sprite name" or
 * "path: \"text\"". The helpers keep that order: click, run frames, then assert on the screen, the
 * saved settings or component state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and plays it as the player would: a click by name, then frames.
public class GameTests
{
    /// <summary>
    /// Settings are cleared and the given ones written before the scene is built, so the scene
    /// starts from exactly these values. One second of frames lets the menu finish appearing.
    /// </summary>
    static AppController Start(params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        LocalNotification.Scheduled.Clear();
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        AppController app = GameScene.Build();
        Engine.Run(1);
        return app;
    }

    /// <summary>
    /// Fails with the object's name when nothing of that name can be clicked. It then runs the
    /// given seconds of frames (one by default) so the effects of the click have played out.
    /// </summary>
    static void Click(string name, float seconds = 1)
    {
        Assert.True(Engine.Click(name), name + " is not shown");
        Engine.Run(seconds);
    }

    // The mask fades in from clear to 0.6 over half a second.
    static void ClickAndSeeTheMaskFadeIn(string button, GameObject mask)
    {
        // A quarter second into the half-second fade, the alpha should be about 0.3; the 0.25 to
        // 0.35 range allows for frame stepping. Half a second more puts it past the end, where it
        // should hold at 0.6 to three decimals.
        Click(button, 0.25f);
        Assert.InRange(mask.GetComponent<tk2dSprite>().color.a, 0.25f, 0.35f);
        Engine.Run(0.5f);
        Assert.Equal(0.6f, mask.GetComponent<tk2dSprite>().color.a, 3);
    }

    static void Shown(string line) => Assert.Contains(line, Engine.Screen());

    /// <summary>
    /// Matches a substring of any screen line, whereas Shown needs a whole line to match exactly.
    /// </summary>
    static void NotShown(string part) => Assert.DoesNotContain(Engine.Screen(), line => line.Contains(part));

    [Fact]
    public void Start_LoadsTheConfigsAndShowsTheMenuAlone()
    {
        AppController app = Start();
        Assert.Equal("Level", app.GetConfigTexts().getString(5));
        Assert.Equal(10, app.GetConfigGame()._iTOTAL_ROWS);
        Assert.Equal("level", app.GetConfigApp()._sSaveLevel);
        Shown("SceneMenu/BtnPlay: sprite IMG_BtnPlay");
        Shown("SceneMenu/BtnMusic: sprite IMG_btnMusicOn");
        // Every visible line must belong to the menu, so no other screen is drawn at start.
        Assert.All(Engine.Screen(), line => Assert.StartsWith("SceneMenu/", line));
    }

    [Fact]
    public void Menu_ShowsTheWheelButtonOnlyWhenFirstLuckyWheelIs2()
    {
        Start(("firstLuckyWheel", 1));
        NotShown("BtnLuckyWheel");
        // Start clears the settings again, so this second build sees only the value 2.
        Start(("firstLuckyWheel", 2));
        Shown("SceneMenu/BtnLuckyWheel: sprite IMG_BtnLuckyWheel");
    }

    [Fact]
    public void Menu_MusicTogglesTheSettingTheMusicAndTheButton()
    {
        AudioSource music = Start().GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Click("BtnMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(music.isPlaying);
        Shown("SceneMenu/BtnMusic: sprite IMG_btnMusicOff");
        Click("BtnMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.True(music.isPlaying);
        Shown("SceneMenu/BtnMusic: sprite IMG_btnMusicOn");
    }

    [Fact]
    public void Menu_PlaysItsSoundsOnlyWithMusicOnAndStopsThemWhenLeft()
    {
        MenuComponents menu = Start()._sceneMenu._components;
        AudioSource light = menu._goLight.GetComponent<AudioSource>(), logo = menu._goLogo.GetComponent<AudioSource>();
        Assert.True(light.isPlaying);
        Assert.False(logo.isPlaying);
        Engine.Run(2);
        Assert.True(logo.isPlaying);
        Click("BtnPlay");
        Assert.False(light.isPlaying || logo.isPlaying);

        menu = Start(("music", 1))._sceneMenu._components;
        Engine.Run(2);
        Assert.False(menu._goLight.GetComponent<AudioSource>().isPlaying || menu._goLogo.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Menu_QuitAsksOverAFadingMaskNoHidesItYesQuits()
    {
        ClickAndSeeTheMaskFadeIn("BtnQuit", Start()._sceneMenu._components._goQuitMask);
        Shown("SceneMenu/QuitWindow/QuitLabel: \"Quit the game?\"");
        Click("BtnQuitNo");
        NotShown("SceneMenu/Quit");
        Click("BtnQuit");
        Click("BtnQuitYes");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void Instructions_ShowTheirTextsAndBackReturnsToTheMenu()
    {
        Start();
        Click("BtnInstructions");
        Shown("SceneInstruction/FntTitle: \"Instructions\"");
        Shown("SceneInstruction/FntDestroyDesc: \"removes one jewel of your choice.\"");
        NotShown("SceneMenu/");
        Click("BtnBack");
        Shown("SceneMenu/BtnPlay: sprite IMG_BtnPlay");
        NotShown("SceneInstruction/");
    }

    // Tile [ix, iy] of the preview's pool; a level's rows are read from its top row.
    static string Tile(int ix, int iy, string layer) => "SceneLevel/ContainerTiles/_tile/" + (ix * 10 + iy) + "/" + layer;

    [Fact]
    public void LevelPreview_ShowsTheSavedLevelsBoardScaledToFit()
    {
        AppController app = Start();
        Transform tiles = app._sceneLevel.GetComponent<QuickViewController>()._components._goContainerTiles.transform;
        Click("BtnPlay");
        Shown("SceneLevel/FntTitle: \"Level 1\"");
        // Tile(0, 6, "") is the prefix "_tile/6/", so no layer of that tile may be shown. Tile(2,
        // 5, ...) maps to "_tile/25/".
        NotShown(Tile(0, 6, ""));
        Shown(Tile(2, 5, "SprBlock: sprite SPR_blocks/2"));
        Shown(Tile(4, 5, "SprBlock: sprite SPR_blocks/1"));
        Shown(Tile(1, 3, "SprBlock: sprite SPR_blocks/0"));
        Shown(Tile(3, 4, "SprWhirpool: sprite IMG_SprWhirpool"));
        Shown(Tile(1, 5, "SprJewel: sprite IMG_pearl"));
        Shown(Tile(0, 4, "SprRope1: sprite IMG_SprRope1"));
        NotShown("_tile/7");
        // With level 1 the preview container should be scaled by 10/7, checked to four decimals.
        Assert.Equal(10 / 7f, tiles.localScale.x, 4);

        Click("BtnBack");
        // The level is changed between visits, so the preview must reread it each time it opens.
        PlayerPrefs.SetInt("level", 2);
        Click("BtnPlay");
        Shown("SceneLevel/FntTitle: \"Level 2\"");
        NotShown(Tile(0, 7, ""));
        Shown(Tile(3, 7, "SprBlock: sprite SPR_blocks/0"));
        Shown(Tile(4, 4, "SprJewel: sprite IMG_bombsSpectrum"));
        Assert.Equal(10 / 9f, tiles.localScale.x, 4);
    }

    [Fact]
    public void Logging_WritesOnlyWhenTheAppControllerTurnsItOn()
    {
        // The console is restored before the assertion, so the next pass and the later tests write
        // to the real output again.
        TextWriter console = Console.Out;
        foreach (bool logging in new[] { false, true })
        {
            PlayerPrefs.DeleteAll();
            // The expected message says level 9 loads as null. It is written only when the
            // controller is built with logging on.
            PlayerPrefs.SetInt("level", 9);
            var output = new StringWriter();
            Console.SetOut(output);
            GameScene.Build(logging);
            Engine.Run(1);
            Click("BtnPlay");
            Console.SetOut(console);
            Assert.Equal(logging, output.ToString().Contains("ConfigManager - #loadLevelWithPath - Level is NULL (check level path)"));
        }
    }

    // The wheel's eight sectors from -22.5 degrees on: the booster's type and how many.
    static readonly (int type, int count)[] sectors = { (2, 1), (1, 3), (0, 1), (2, 3), (1, 1), (0, 2), (1, 2), (0, 3) };
    /// <summary>
    /// Indexed by a sector's type: 0, 1 and 2 name the saved booster counts.
    /// </summary>
    static readonly string[] boosters = { "bonusDestroy", "bonusMove", "bonusRandom" };
    /// <summary>
    /// Text ids for each type's name, passed to getString and looked for in the description.
    /// </summary>
    static readonly int[] boosterNames = { 35, 33, 37 };

    [Fact]
    public void LuckyWheel_SpinsOnceGrantsTheSectorsBoosterAndReturnsToTheMenu()
    {
        AppController app = Start(("firstLuckyWheel", 2));
        LuckyWheelComponents wheel = app._sceneLuckyWheel._components;
        TextMeshPro count = wheel._goCount.GetComponent<TextMeshPro>();
        Click("BtnLuckyWheel");
        Shown("SceneLuckyWheel/MainLabel: \"Lucky Wheel\"");
        Click("BtnSpin", 3);
        // Calls the handler directly rather than through Click, so it does not need the button to
        // be shown.
        app.OnButtonClick(wheel._goBtnSpin);
        // Waits at most 60 steps of 0.1 seconds (six seconds) for the won count to appear.
        for (int i = 0; i < 60 && string.IsNullOrEmpty(count.text); i++)
            Engine.Run(0.1f);

        Assert.True(wheel._goKura.GetComponent<Kuriatko>()._animBody.isPlaying);
        (int type, int won) = sectors[(int)((wheel._goWheel.transform.eulerAngles.z + 22.5f) % 360 / 45)];
        Assert.Equal(won + "x", count.text);
        Assert.Contains(app.GetConfigTexts().getString(boosterNames[type]), wheel._goDesc.GetComponent<TextMeshPro>().text);
        Assert.Equal(won, PlayerPrefs.GetInt(boosters[type]));
        // Seconds since 1970. The saved timer should lie six hours ahead, less up to 100 seconds
        // for the frames run since the spin.
        int now = (int)(DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Assert.InRange(PlayerPrefs.GetInt("DailyTimer") - now, 21500, 21600);
        // Exactly one notification is expected, set six hours out.
        Assert.Equal(21600, Assert.Single(LocalNotification.Scheduled).delay);

        // Once a spin has been won, the spin button leads back to the menu. The nine further
        // seconds check that no second grant arrives late.
        app.OnButtonClick(wheel._goBtnSpin);
        Engine.Run(1.5f);
        Shown("SceneMenu/BtnPlay: sprite IMG_BtnPlay");
        NotShown("SceneLuckyWheel/");
        Engine.Run(9);
        Assert.Equal(won, PlayerPrefs.GetInt(boosters[type]));

        // A second opening spins again; within the six hours no new notification is sent.
        Click("BtnLuckyWheel");
        Click("BtnSpin", 9);
        // Every sector grants at least one booster, so the total must rise above the first win.
        Assert.True(boosters.Sum(booster => PlayerPrefs.GetInt(booster)) > won);
        Assert.Single(LocalNotification.Scheduled);
    }

    [Fact]
    public void MaskedScreens_EnabledBeforeInitStillReset()
    {
        PlayerPrefs.DeleteAll();
        // No frame is run here. The screens are enabled straight after building, before any first
        // update.
        AppController app = GameScene.Build();
        app._sceneLuckyWheel.gameObject.SetActive(true);
        app._sceneGamePause.gameObject.SetActive(true);
        Shown("SceneLuckyWheel/Background: sprite IMG_pozadie1");
        NotShown("SceneGamePause/ConfirmWindow");
        Assert.Equal(0, app._sceneGamePause._components._goMask.GetComponent<tk2dSprite>().color.a);
    }

    [Theory]
    [InlineData(0f, "bonusRandom", 1)]
    [InlineData(-0.1f, "bonusRandom", 1)]
    [InlineData(22.5f, "bonusMove", 3)]
    [InlineData(-22.6f, "bonusDestroy", 3)]
    public void LuckyWheel_BonusReadsTheSectorOfTheNormalisedAngle(float angle, string booster, int won)
    {
        LuckyWheelController wheel = Start()._sceneLuckyWheel._components._goWheel.GetComponent<LuckyWheelController>();
        // Sets the angle by hand and calls Bonus without spinning. Angle -0.1 should count as
        // 359.9: (359.9 + 22.5) % 360 / 45 = 0.5, which is sector 0. Angle -22.6 gives 359.9 / 45,
        // which is sector 7.
        wheel.transform.eulerAngles = new Vector3(0, 0, angle);
        wheel.Bonus();
        Assert.Equal(won, wheel.GetCountWon());
        Assert.Equal(won, PlayerPrefs.GetInt(booster));
    }

    [Fact]
    public void Game_BlocksTakeTheirHitsThenHideAndAreCountedOnce()
    {
        AppController app = Start();
        Click("BtnPlay");
        Click("BtnPlay");
        // Level 1 shows six block lines.
        Assert.Equal(6, Engine.Screen().Count(line => line.StartsWith("Game/ContainerBlocks/")));
        Shown("Game/ContainerBlocks/_block/9/Spr: sprite SPR_blocks/2");
        Shown("Game/ContainerBlocks/_block/11/Spr: sprite SPR_blocks/1");
        Shown("Game/ContainerBlocks/_block/22/Spr: sprite SPR_blocks/0");
        // Each click moves block 22's sprite one step (0, 1, 2). The third click hides it and
        // counts it as destroyed.
        Click("_block/22", 0.1f);
        Shown("Game/ContainerBlocks/_block/22/Spr: sprite SPR_blocks/1");
        Click("_block/22", 0.1f);
        Shown("Game/ContainerBlocks/_block/22/Spr: sprite SPR_blocks/2");
        Click("_block/22", 0.1f);
        NotShown("_block/22/");
        Assert.Equal(1, app._game.GetAllBlockDestroy());
        // Right after hiding, the block can still be clicked, but that click adds nothing. After
        // 1.5 seconds it can no longer be clicked at all.
        Click("_block/22", 1.5f);
        Assert.False(Engine.Click("_block/22"));
        Assert.Equal(1, app._game.GetAllBlockDestroy());
    }

    [Fact]
    public void Pause_ShowsOverTheGameAndConfirmsRestartAndBack()
    {
        AppController app = Start();
        Click("BtnPlay");
        Click("BtnPlay");
        // Hitting block 9 first lets the restart check show its sprite and the destroyed count
        // back at their starting values.
        Click("_block/9", 1.5f);
        ClickAndSeeTheMaskFadeIn("BtnPause", app._sceneGamePause._components._goMask);
        Shown("SceneGamePause/Content/Label: \"Pause\"");
        Click("BtnPause");
        NotShown("SceneGamePause/");
        // The same button closes the pause screen and opens it again.
        Click("BtnPause");

        Click("BtnRestart");
        Shown("SceneGamePause/ConfirmWindow/ConfirmLabel: \"Restart the level?\"");
        Click("BtnConfirmNo");
        NotShown("ConfirmWindow");
        Click("BtnRestart");
        Click("BtnConfirmYes");
        NotShown("SceneGamePause/");
        Shown("Game/ContainerBlocks/_block/9/Spr: sprite SPR_blocks/2");
        Assert.Equal(0, app._game.GetAllBlockDestroy());

        Click("BtnPause");
        Click("BtnBack");
        Shown("SceneGamePause/ConfirmWindow/ConfirmLabel: \"Back to the menu?\"");
        Click("BtnConfirmYes");
        Shown("SceneMenu/BtnPlay: sprite IMG_BtnPlay");
        NotShown("Game/");
    }

    [Fact]
    public void Pause_MusicAndInstructionsWorkAsOnTheMenu()
    {
        Start();
        Click("BtnPlay");
        Click("BtnPlay");
        Click("BtnPause");
        Click("BtnMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Shown("SceneGamePause/Content/BtnMusic: sprite IMG_btnMusicOff");
        Click("BtnInstructions");
        Shown("SceneInstruction/FntTitle: \"Instructions\"");
        NotShown("SceneGamePause/");
        Click("BtnBack");
        Shown("SceneGamePause/Content/Label: \"Pause\"");
        NotShown("SceneInstruction/");
    }

    [Fact]
    public void Fish_SwimsToThePlayButtonThenBurstsAndGoes()
    {
        AppController app = Start();
        // Only the objects' positions and particles are checked; the fish is found by name right
        // after the start frames.
        GameObject fish = GameObject.Find("Fish(Clone)");
        Vector3 play = app._sceneMenu.GetPlayButton().transform.localPosition;
        Engine.Run(0.2f);
        Assert.Equal(play.x, fish.transform.localPosition.x, 3);
        Assert.Equal(play.y, fish.transform.localPosition.y, 3);
        Assert.True(fish.GetComponent<RandomScarab>().particles.isPlaying);
        Engine.Run(1.2f);
        // Unity's object test is false once the fish has been destroyed.
        Assert.False(fish);
    }

    [Fact]
    public void Wisp_DriftsInsideItsBoxAroundWhereItStarted()
    {
        Start();
        Transform wisp = GameObject.Find("Wisp").transform;
        var start = new Vector3(2, 3, 0); // where the example places it
        var seen = new List<Vector3>();
        for (int i = 0; i < 100; i++)
        {
            Engine.Run(0.1f);
            seen.Add(wisp.localPosition);
        }
        // Over ten seconds every sampled position must stay within 0.21 of the start on each axis.
        // More than ten distinct x values show that it really moves.
        Assert.All(seen, p => Assert.True(Math.Abs(p.x - start.x) < 0.21f && Math.Abs(p.y - start.y) < 0.21f));
        Assert.True(seen.Select(p => p.x).Distinct().Count() > 10);
    }
}
