// Plays Unity's part over the engine stand-in: builds the menu and level scenes in code, then plays one short round.
using System;
using UnityEngine;
using static Scenes;

public static class Scenes
{
    /// <summary>Sets the engine's scene hook and loads the named scene in one frame.</summary>
    public static void Open(string name)
    {
        Engine.buildScene = Build;
        Engine.scenesInBuild = new[] { "main" };
        Application.LoadLevel(name);
        Engine.Run(Time.deltaTime);
    }

    /// <summary>Builds "main" or a level scene named "T{theme}_L{nn}".</summary>
    public static void Build(string name)
    {
        var loader = Add<loadingCode>("LOADER");
        loader.loaderBack = Make("loaderBack", loader.transform, false);
        loader.ldr = loader.loaderBack.AddComponent<UIProgressBar>();
        Add<serverstatics>("addStatics").placementID = "placement";
        if (name == "main") Menu();
        else Level(int.Parse(name.Substring(name.Length - 2)));
    }

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    static GameObject Panel(string name, Transform parent, bool active)
    {
        var p = Make(name, parent, active);
        var tween = p.AddComponent<TweenAlpha>();
        tween.enabled = false;
        tween.value = 0f;
        return p;
    }

    static void Menu()
    {
        var menu = Add<mainmenu>("menu");
        menu.settingPanel = Panel("settingPanel", menu.transform, false);
        menu.infoPanel = Panel("infoPanel", menu.transform, false);
        menu.levelSelectPanel = Panel("levelSelectPanel", menu.transform, false);
        menu.tm01_info = Add<UILabel>("tm01_info", menu.transform);
        menu.tm02_info = Add<UILabel>("tm02_info", menu.transform);
        menu.tm03_info = Add<UILabel>("tm03_info", menu.transform);
        menu.ratePopup = Make("ratePopup", menu.transform, false);
        for (int i = 1; i <= 70; i++)
        {
            var button = Add<levelButton>(i.ToString(), menu.levelSelectPanel.transform);
            button.levelLB = button.gameObject.AddComponent<UILabel>();
            Add<UISprite>("Sprite", button.transform).color = new Color32(255, 140, 0, 255);
        }
        var setting = menu.settingPanel.AddComponent<mainsetting>();
        setting.qualityPopup = Popup(setting, setting.SelectQuality, "Fast", "Good", "Fantastic");
        setting.rtsPopup = Popup(setting, setting.SelectRTS, "Off", "Low", "High");
        setting.controlStyle = Popup(setting, setting.SelectControlStyle, "Left", "Right");
        setting.controlSelect = Popup(setting, setting.SelectControlSelect, "Wheel", "Buttons", "Tilt");
        setting.small = Add<UISprite>("small", setting.transform);
        setting.medium = Add<UISprite>("medium", setting.transform);
        setting.big = Add<UISprite>("big", setting.transform);
    }

    static UIPopupList Popup(mainsetting setting, Action onChange, params string[] items)
    {
        var popup = Add<UIPopupList>("popup", setting.transform);
        popup.items.AddRange(items);
        popup.onChange = onChange;
        return popup;
    }

    static void Level(int level)
    {
        var manager = Add<levelControl>("LevelManager");
        manager.GUI_playscreen = Panel("playscreen", manager.transform, true);
        manager.GUI_onsuccess = Panel("success", manager.transform, true);
        manager.GUI_oncrash = Panel("crash", manager.transform, true);
        manager.GUI_onpause = Panel("pause", manager.transform, false);
        manager.GUI_setting = Panel("setting", manager.transform, false);
        foreach (var panel in new[] { manager.GUI_playscreen, manager.GUI_onsuccess, manager.GUI_oncrash, manager.GUI_onpause, manager.GUI_setting })
            panel.AddComponent<guiAnm_panel>();
        // A prefab is an asset, not a scene object: levelControl's copy is the one that is found and kept.
        manager.DontDestroySound = new GameObject("sound", false);
        manager.DontDestroySound.AddComponent<dntDestroyed>();
        Add<UILabel>("levelLabel").gameObject.AddComponent<levelLB>();
        var car = Make("car");
        car.tag = "car";
        car.AddComponent<materialColorMemory>().material = new Material { name = "carBody" };
        var finish = Add<myCollTrigger>("finish");
        finish.collTag = "car";
        finish.target = manager.gameObject;
        finish.function = "_OnFinish";
        // Each level of four has another type of moving obstacle, with the one tween that it plays.
        var obstacle = Add<mechanic_anm>("obstacle");
        obstacle.anmType = (mechanic_anm.anm_type)((level - 1) % 4);
        obstacle.tp = obstacle.gameObject.AddComponent<TweenPosition>();
        obstacle.tr = obstacle.gameObject.AddComponent<TweenRotation>();
        obstacle.tp.enabled = obstacle.anmType == mechanic_anm.anm_type.mechanic_01 || obstacle.anmType == mechanic_anm.anm_type.mechanic_03;
        obstacle.tr.enabled = !obstacle.tp.enabled;
        obstacle.stopPos_y = 2f;
        obstacle.openTime = obstacle.closeTime = 2f;
        Add<pauseButton>("pauseButton");
        var restart = Add<inplayButtons>("restartButton");
        restart.targetName = "LevelManager";
        restart.function = "ClickRestart";
    }
}

public static class Program
{
    static void Show(string step) => Console.WriteLine("> " + step);

    public static void Main()
    {
        Scenes.Open("main");
        Engine.Run(0.1f);
        Show("menu: theme 1 " + Find<mainmenu>("menu").tm01_info.text + ", language " + Localization.language);
        Find<mainmenu>("menu").Click_Thm(1);
        Engine.Run(0.4f);
        Show("theme 1: level " + Find<UILabel>("1").text + " colour " + (Color32)Find<levelButton>("1").backColor.color
            + ", level " + Find<UILabel>("2").text + " colour " + (Color32)Find<levelButton>("2").backColor.color);
        GameObject.Find("2").SendMessage("OnClick");
        Engine.Run(0.1f);
        Show("click on 02: still in " + Application.loadedLevelName);
        GameObject.Find("1").SendMessage("OnClick");
        Engine.Run(0.2f);
        Show("click on 01: the loader's bar at " + Find<UIProgressBar>("loaderBack").value);
        Engine.Run(0.5f);
        Show(Application.loadedLevelName + " loaded: " + Find<UILabel>("levelLabel").text);
        var hit = new Collision { gameObject = GameObject.Find("car") };
        GameObject.Find("obstacle").SendMessage("OnCollisionEnter", hit);
        Show("the car hits the obstacle: its tween plays " + Find<TweenPosition>("obstacle").enabled);
        GameObject.Find("finish").SendMessage("OnCollisionEnter", hit);
        Engine.Run(0.5f);
        Show("the car reaches the finish: success panel alpha " + Find<TweenAlpha>("success").value + ", level 2 of theme 1 unlocked " + PlayerPrefs.GetInt("1_2"));
        Find<levelControl>("LevelManager").ClickNext();
        Engine.Run(0.6f);
        Show("Next: " + Application.loadedLevelName);
        Find<levelControl>("LevelManager").ClickMain();
        Engine.Run(0.6f);
        Show("Main: " + Application.loadedLevelName + ", sound object " + (GameObject.Find("DontDestroySound") == null ? "gone" : "kept")
            + ", theme 1 " + Find<mainmenu>("menu").tm01_info.text);
    }
}
