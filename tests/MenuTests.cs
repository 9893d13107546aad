/*
 * Exercises the main menu scene through the Game test base. Each test seeds PlayerPrefs, opens the
 * "main" scene with Open, drives menu handlers or clicks named objects, and advances simulated
 * time with Engine.Run. It then checks labels, colors, panel state, stored prefs and the loaded
 * scene name. The timings matter: scene loads finish within 0.6 seconds, and panels fade over
 * roughly a third of a second before they deactivate.
 */
using System;
using System.Globalization;
using appnext;
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : Game
{
    /// <summary>
    /// Expression-bodied, so every access calls Find again and returns the current scene's
    /// instance; a local copy keeps the old instance across a reload.
    /// </summary>
    static mainmenu Menu => Find<mainmenu>("menu");

    [Fact]
    public void LevelButtonsShowTheChosenThemesUnlocksAndOpenTheirLevel()
    {
        // With only this key set, the test expects button 5 to be clickable but button 6 not, so
        // clicking 6 leaves ALV at 0.
        PlayerPrefs.SetInt("2_5", 1);
        Open("main");
        Menu.Click_Thm(2);
        Engine.Run(0.1f);
        // Level numbers are shown zero-padded to two digits, so 7 appears as "07".
        Assert.Equal("07", Find<UILabel>("7").text);
        Assert.Equal(new Color32(84, 84, 84, 255), (Color32)Find<levelButton>("1").backColor.color);
        Assert.Equal(new Color32(255, 140, 0, 255), (Color32)Find<levelButton>("5").backColor.color);
        Click("6");
        Assert.Equal(0, PlayerPrefs.GetInt("ALV"));
        Click("5");
        Assert.Equal(5, PlayerPrefs.GetInt("ALV"));
        // After the 0.6 second delay, theme 2 and level 5 form the scene name "T2_L05".
        Engine.Run(0.6f);
        Assert.Equal("T2_L05", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingScreenShowsTheBarUntilTheSceneLoads()
    {
        Open("main");
        Find<loadingCode>("LOADER").openLevel("T1_L03");
        Assert.True(GameObject.Find("loaderBack").activeSelf);
        Engine.Run(0.2f);
        // At 0.2 seconds the bar is expected partway along and the scene still "main"; by 0.6
        // seconds in total the target has loaded.
        Assert.InRange(Find<UIProgressBar>("loaderBack").value, 0.1f, 0.9f);
        Assert.Equal("main", Application.loadedLevelName);
        Engine.Run(0.4f);
        Assert.Equal("T1_L03", Application.loadedLevelName);
    }

    [Fact]
    public void PanelsFadeInAndCloseAfterTheirFadeOut()
    {
        Open("main");
        var panels = new (GameObject panel, Action open, Action close)[]
        {
            (Menu.settingPanel, Menu.Click_OpenSetting, Menu.Click_CloseSetting),
            (Menu.infoPanel, Menu.Click_OpenInfo, Menu.Click_CloseInfo),
            (Menu.levelSelectPanel, () => Menu.Click_Thm(1), Menu.Click_CloseLevelSelect),
        };
        foreach (var (panel, open, close) in panels)
        {
            open();
            Assert.True(panel.activeSelf);
            // 0.32 seconds is enough for the fade-in to reach full alpha.
            Engine.Run(0.32f);
            Assert.Equal(1f, panel.GetComponent<TweenAlpha>().value);
            close();
            // After 0.36 seconds alpha is 0 but the panel is still active; it deactivates only
            // after a further 0.04 seconds.
            Engine.Run(0.36f);
            Assert.Equal(0f, panel.GetComponent<TweenAlpha>().value);
            Assert.True(panel.activeSelf);
            Engine.Run(0.04f);
            Assert.False(panel.activeSelf);
        }
    }

    [Fact]
    public void StartUnlocksThemeOneCountsUnlockedThemesAndRemovesTheLevelSound()
    {
        // Theme 3 is never unlocked, so its info label is expected to keep a null text.
        PlayerPrefs.SetInt("T2", 1);
        for (int i = 1; i <= 3; i++) PlayerPrefs.SetInt("2_" + i, 1);
        // The menu's start is expected to destroy this persistent sound object.
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("DontDestroySound"));
        Open("main");
        Assert.Null(GameObject.Find("DontDestroySound"));
        Assert.Equal(1, PlayerPrefs.GetInt("T1"));
        Assert.Equal("70/1", Menu.tm01_info.text);
        Assert.Equal("70/3", Menu.tm02_info.text);
        Assert.Null(Menu.tm03_info.text);
    }

    [Fact]
    public void LanguageIsSetOnTheFirstLaunchOnlyAndEnglishForOneNotListed()
    {
        // The language is stored on first launch, so fr-FR is ignored later; only after DeleteAll
        // is the culture read again, and ja-JP falls back to English.
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        Open("main");
        Assert.Equal("Turkish", Localization.language);
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Open("main");
        Assert.Equal("Turkish", Localization.language);
        PlayerPrefs.DeleteAll();
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        Open("main");
        Assert.Equal("English", Localization.language);
    }

    [Fact]
    public void RatePopupOpensOnTheEleventhOpeningUntilRated()
    {
        // Ten openings show no popup; the eleventh does.
        for (int i = 0; i < 10; i++)
        {
            Open("main");
            Assert.False(Menu.ratePopup.activeSelf);
        }
        Open("main");
        Assert.True(Menu.ratePopup.activeSelf);
        Menu.clickRate();
        Assert.Equal(1, PlayerPrefs.GetInt("RATE"));
        Assert.False(Menu.ratePopup.activeSelf);
        Assert.StartsWith("market://details?id=", Application.openedURL);
        // Once RATE is 1, the popup stays hidden on every later opening.
        for (int i = 0; i < 11; i++)
        {
            Open("main");
            Assert.False(Menu.ratePopup.activeSelf);
        }
    }

    [Fact]
    public void RateCloseMoreGamesAndTheOtherGameLink()
    {
        // Presetting the count to 10 makes this single Open the eleventh, so the popup is showing
        // before clickRateClose hides it without setting RATE.
        PlayerPrefs.SetInt("OPNCOUNT", 10);
        Open("main");
        Menu.clickRateClose();
        Assert.False(Menu.ratePopup.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("RATE"));
        Menu.clickMoreGame();
        Assert.Equal(new[] { "FullscreenVideo" }, Interstitial.shown);
        Menu.clickExbutton();
        Assert.StartsWith("market://details?id=", Application.openedURL);
    }

    [Fact]
    public void FastStartOpensTheStoredThemeAndLevelOrTheFirstOnAFreshInstall()
    {
        // On a fresh install there is no stored level or chosen theme, so fast start loads
        // "T1_L01".
        Open("main");
        Menu.ClickFastStart();
        Engine.Run(0.6f);
        Assert.Equal("T1_L01", Application.loadedLevelName);
        PlayerPrefs.SetInt("ALV", 7);
        Open("main");
        Menu.Click_Thm(2);
        Menu.ClickFastStart();
        Engine.Run(0.6f);
        Assert.Equal("T2_L07", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsRestoreAndSavePositionsAndAQualityChoiceReloadsTheMenu()
    {
        // QUALITY 1 and CONTROL 2 are expected to show as "Good" and "Tilt".
        PlayerPrefs.SetInt("QUALITY", 1);
        PlayerPrefs.SetInt("CONTROL", 2);
        Open("main");
        var menu = Menu;
        menu.Click_OpenSetting();
        Engine.Run(0.1f);
        var setting = Find<mainsetting>("settingPanel");
        Assert.Equal("Good", setting.qualityPopup.value);
        Assert.Equal("Tilt", setting.controlSelect.value);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        // With no stored size, medium is highlighted at alpha 1 and the others sit at 0.5.
        Assert.Equal(new[] { 0.5f, 1f, 0.5f }, new[] { setting.small.alpha, setting.medium.alpha, setting.big.alpha });
        setting.clickSize3();
        Assert.Equal(new[] { 0.5f, 0.5f, 1f }, new[] { setting.small.alpha, setting.medium.alpha, setting.big.alpha });
        Assert.Equal(3, PlayerPrefs.GetInt("WSIZE"));
        // "High" stores RTS 2 without reloading the menu.
        setting.rtsPopup.value = "High";
        Assert.Equal(2, PlayerPrefs.GetInt("RTS"));
        Assert.Same(menu, Menu);
        // "Fantastic" stores QUALITY 2; one frame later the level is applied and the menu has
        // reloaded as a new instance.
        setting.qualityPopup.value = "Fantastic";
        Assert.Equal(2, PlayerPrefs.GetInt("QUALITY"));
        Engine.Run(Time.deltaTime);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.NotSame(menu, Menu);
    }
}
