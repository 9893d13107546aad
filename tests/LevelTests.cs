using appnext;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests : Game
{
    static float Alpha(string panel) => Find<TweenAlpha>(panel).value;

    [Fact]
    public void FinishUnlocksTheNextLevel()
    {
        Level(1, 5);
        Hit("finish");
        Engine.Run(0.5f);
        Assert.Equal(1f, Alpha("success"));
        Assert.Equal(1, PlayerPrefs.GetInt("1_6"));
        Assert.Equal(6, PlayerPrefs.GetInt("ALV"));
    }

    [Fact]
    public void FinishingLevelSeventyOpensTheNextThemeButTheLastThemeStays()
    {
        Level(1, 70);
        Hit("finish");
        Assert.Equal((2, 1, 1), (PlayerPrefs.GetInt("ATM"), PlayerPrefs.GetInt("ALV"), PlayerPrefs.GetInt("2_1")));
        Level(3, 70);
        Hit("finish");
        Assert.Equal((3, 70), (PlayerPrefs.GetInt("ATM"), PlayerPrefs.GetInt("ALV")));
    }

    [Fact]
    public void UnlockedLevelsOpenThemesTwoAndThreeWithOneEventEach()
    {
        for (int i = 1; i <= 63; i++) PlayerPrefs.SetInt("1_" + i, 1);
        foreach (var (theme, level, opened, events) in new[] { (1, 63, 0, 0), (1, 64, 1, 1), (1, 65, 1, 1) })
        {
            Level(theme, level);
            Hit("finish");
            Assert.Equal((opened, events), (PlayerPrefs.GetInt("T2"), GoogleAnalytics.Client.hits.Count));
        }
        for (int i = 1; i <= 70; i++) PlayerPrefs.SetInt("1_" + i, 1);
        for (int i = 1; i <= 58; i++) PlayerPrefs.SetInt("2_" + i, 1);
        foreach (var (theme, level, opened, events) in new[] { (2, 58, 0, 1), (2, 59, 1, 2), (2, 60, 1, 2) })
        {
            Level(theme, level);
            Hit("finish");
            Assert.Equal((opened, events), (PlayerPrefs.GetInt("T3"), GoogleAnalytics.Client.hits.Count));
        }
    }

    [Fact]
    public void CrashShowsItsPanelOnceAndNeitherFollowsTheOther()
    {
        var manager = Level(1, 5);
        manager._OnCrash(null);
        Assert.False(manager.GUI_playscreen.activeSelf);
        Engine.Run(0.5f);
        manager._OnCrash(null);
        Engine.Run(Time.deltaTime);
        Assert.Equal(1f, Alpha("crash"));
        Hit("finish");
        Assert.Equal(0, PlayerPrefs.GetInt("1_6"));
        manager = Level(1, 5);
        Hit("finish");
        manager._OnCrash(null);
        Engine.Run(0.5f);
        Assert.Equal(0f, Alpha("crash"));
    }

    [Fact]
    public void NextShowsAnInterstitialThenTheNextLevelAndMainOpensTheMenu()
    {
        var manager = Level(1, 5);
        Hit("finish");
        manager.ClickNext();
        Assert.Equal(new[] { "Interstitial" }, Interstitial.shown);
        Engine.Run(0.6f);
        Assert.Equal("T1_L06", Application.loadedLevelName);
        Find<levelControl>("LevelManager").ClickMain();
        Engine.Run(0.6f);
        Assert.Equal("main", Application.loadedLevelName);
    }

    [Fact]
    public void NextAndSkipAfterTheLastLevelOpenTheMenu()
    {
        Level(3, 70).ClickNext();
        Engine.Run(1f);
        Assert.Equal("main", Application.loadedLevelName);
        Level(3, 70).ClickSkipLevel();
        Engine.Run(1f);
        Assert.Equal("main", Application.loadedLevelName);
    }

    [Fact]
    public void SkipSpendsOneOfThirtyWithAVideoAndNothingOnceSpent()
    {
        Level(1, 5).ClickSkipLevel();
        Assert.Equal(29, PlayerPrefs.GetInt("ESCAPE"));
        Assert.Equal(new[] { "FullscreenVideo" }, Interstitial.shown);
        Engine.Run(0.6f);
        Assert.Equal("T1_L06", Application.loadedLevelName);
        PlayerPrefs.SetInt("ESCAPE", 0);
        Find<levelControl>("LevelManager").ClickSkipLevel();
        Engine.Run(0.6f);
        Assert.Equal(6, PlayerPrefs.GetInt("ALV"));
        Assert.Single(Interstitial.shown);
    }

    [Fact]
    public void PauseButtonPausesAndContinueAndSettingsReturnToPlay()
    {
        var manager = Level(1, 5);
        Click("pauseButton");
        Engine.Run(0.5f);
        Assert.Equal((true, false, 1f), (manager.GUI_onpause.activeSelf, manager.GUI_playscreen.activeSelf, Alpha("pause")));
        manager.ClickPauseContunie();
        Assert.Equal((false, true), (manager.GUI_onpause.activeSelf, manager.GUI_playscreen.activeSelf));
        manager.ClickSetting();
        Assert.Equal((true, false), (manager.GUI_setting.activeSelf, manager.GUI_playscreen.activeSelf));
        manager.ClickCloseSetting();
        Assert.Equal((false, true), (manager.GUI_setting.activeSelf, manager.GUI_playscreen.activeSelf));
    }

    [Fact]
    public void SoundEffectsSwitchedOffStayOffInTheNextLevel()
    {
        Level(1, 5).SfxOFF();
        Assert.False(Level(1, 6).sfxEn);
        Find<levelControl>("LevelManager").SfxON();
        Assert.True(Level(1, 7).sfxEn);
    }

    [Fact]
    public void LabelShowsTheLevelWithTwoDigits()
    {
        Level(1, 5);
        Assert.Equal("Level 05", Find<UILabel>("levelLabel").text);
    }

    [Fact]
    public void ObstaclesMoveAndTheCarStopsAllButTypeFour()
    {
        for (int level = 1; level <= 4; level++)
        {
            Level(1, level);
            var t = GameObject.Find("obstacle").transform;
            Engine.Run(0.5f);
            var before = (t.localPosition, t.localEulerAngles);
            Engine.Run(0.1f);
            Assert.NotEqual(before, (t.localPosition, t.localEulerAngles));
            Hit("obstacle");
            before = (t.localPosition, t.localEulerAngles);
            Engine.Run(3f);
            Assert.Equal(level == 4, !before.Equals((t.localPosition, t.localEulerAngles)));
        }
    }

    [Fact]
    public void TriggerIgnoresAnotherTagAndTheInPlayButtonCallsItsMethod()
    {
        Level(1, 5);
        Hit("finish", "obstacle");
        Assert.Equal(5, PlayerPrefs.GetInt("ALV"));
        Click("restartButton");
        Assert.Equal(new[] { "Interstitial" }, Interstitial.shown);
        Engine.Run(0.6f);
        Assert.Equal("T1_L05", Application.loadedLevelName);
    }

    [Fact]
    public void CarColourIsRestoredFromSavedChannelsOrWhite()
    {
        Level(1, 1);
        Assert.Equal(new Color32(255, 255, 255, 255), (Color32)Find<materialColorMemory>("car").material.GetColor("_Color"));
        PlayerPrefs.SetInt("carBody_R", 200);
        PlayerPrefs.SetInt("carBody_G", 10);
        PlayerPrefs.SetInt("carBody_B", 20);
        Level(1, 2);
        Assert.Equal(new Color32(200, 10, 20, 255), (Color32)Find<materialColorMemory>("car").material.GetColor("_Color"));
    }

    [Fact]
    public void SoundObjectIsKeptAcrossALevelLoadAndMadeOnce()
    {
        Level(1, 1);
        var sound = GameObject.Find("DontDestroySound");
        Level(1, 2);
        Assert.Same(sound, GameObject.Find("DontDestroySound"));
        Assert.Single(Engine.objects, g => g.name == "DontDestroySound");
    }
}
