/*
 * Drives the menu, map and intro screens by stepping the scene and feeding mouse input. Each test
 * builds the screen's objects, wires their public fields, then checks icons, positions, saved
 * preferences and which scene was loaded. Drag presses, moves and releases over three steps, while
 * Click sends only a release. Scene loads are read back through Application.loadedLevelName, which
 * these tests find null before any load.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Builds a SaveDate with a fresh sound manager; the screens read saved levels and settings
    /// through it.
    /// </summary>
    static SaveDate Save()
    {
        var save = Level.Make<SaveDate>("SaveDate", Vector3.zero);
        save.sound = Level.Sound();
        return save;
    }

    /// <summary>
    /// Adds a RectTransform so X can read the anchored x of the piece.
    /// </summary>
    static GameObject Ui(string name, Transform parent)
    {
        GameObject g = Level.Make(name, Vector3.zero, parent);
        g.AddComponent<RectTransform>();
        return g;
    }

    static float X(GameObject g) { return ((RectTransform)g.transform).anchoredPosition.x; }

    /// <summary>Press at y from, move to y to while held, release there: a frame each.</summary>
    static void Drag(float from, float to)
    {
        Input.SetMouseButtonDown(new Vector3(100, from, 0));
        Steps(1);
        Input.mousePosition = new Vector3(100, to, 0);
        Steps(1);
        Input.SetMouseButtonUp(Input.mousePosition);
        Steps(1);
    }

    /// <summary>
    /// Sends only a release at the point, with no press before it, then steps once.
    /// </summary>
    static void Click(float x, float y)
    {
        Input.SetMouseButtonUp(new Vector3(x, y, 0));
        Steps(1);
    }

    [Fact]
    public void SettingsMenuFollowsSavesSlidesOutTogglesAndSlidesBack()
    {
        Main_UI ui = null;
        SaveDate save = null;
        // Runs the setup twice in fresh scenes: stage 29 with sound and vibration saved as 1, then
        // stage 5 with both saved as 0. The second pass's objects are the ones tested afterwards.
        foreach (int stage in new[] { 29, 5 })
        {
            SceneManager.NewScene();
            int saved = stage == 29 ? 1 : 0;
            PlayerPrefs.SetInt("Sound", saved);
            PlayerPrefs.SetInt("Vibration", saved);
            StageRabbitPos.PracticeStage = stage;
            save = Save();
            ui = Level.Make<Main_UI>("Canvas", Vector3.zero);
            ui.sound = save.sound;
            ui.saveDate = save;
            // Every public GameObject field of Main_UI gets its own child, so no panel or icon is
            // null.
            foreach (FieldInfo f in typeof(Main_UI).GetFields())
                if (f.FieldType == typeof(GameObject)) f.SetValue(ui, Ui(f.Name, ui.transform));
            ui.UI_Credit_icon = Ui("UI_Credit_icon", ui.transform).AddComponent<Button>();
            ui.UI_Setting.SetActive(false);
            ui.camera = Level.Make("Main Camera", new Vector3(0, -1, -10));
            // Camera heights are 0, 2, …, 50; the camera lands on 50 for stage 29 and on 4 for
            // stage 5.
            ui.Camera_Y = Enumerable.Range(0, 26).Select(i => i * 2f).ToArray();
            Steps(1);
            Assert.Equal(stage == 29 ? 50 : 4, ui.camera.transform.position.y);
            // A saved 1 shows Sound_On and Vibration_Off; a saved 0 shows the other two.
            Assert.Equal(saved == 1, ui.UI_Sound_On_icon.activeSelf);
            Assert.Equal(saved == 0, ui.UI_Sound_Off_icon.activeSelf);
            Assert.Equal(saved == 1, ui.UI_Vibration_Off_icon.activeSelf);
            Assert.Equal(saved == 0, ui.UI_Vibration_On_icon.activeSelf);
        }
        AudioSource speaker = save.sound.camer_ui.Camera_UI_Speaker.GetComponent<AudioSource>();
        GameObject[] icons = { ui.UI_Sound_On_icon, ui.UI_Sound_Off_icon, ui.UI_Vibration_On_icon, ui.UI_Vibration_Off_icon, ui.UI_Credit_icon.gameObject };

        // Opening the settings plays the button sound once and turns Input_Setting off. One step
        // later every icon sits at x = -15, and 30 steps later the credit icon has slid to -360 or
        // beyond.
        ui.SettingOn();
        Assert.Equal("UI_ButtonSound_Clip", speaker.clip.name);
        Assert.Equal(1, speaker.playCount);
        Assert.False(ui.UI_Setting_icon.activeSelf);
        Assert.True(ui.UI_Setting.activeSelf);
        Assert.False(Main_UI.Input_Setting);
        Steps(1);
        Assert.All(icons, i => Assert.Equal(-15, X(i)));
        Steps(30);
        Assert.True(X(ui.UI_Credit_icon.gameObject) <= -360);

        // From the saved-0 state of the second pass, these calls flip both icon pairs and set the
        // save flags to true and false.
        ui.SoundOff();
        ui.VibrationOn();
        Assert.True(ui.UI_Sound_On_icon.activeSelf && !ui.UI_Sound_Off_icon.activeSelf);
        Assert.True(ui.UI_Vibration_Off_icon.activeSelf && !ui.UI_Vibration_On_icon.activeSelf);
        Assert.True(save.bool_SoundOnOff);
        Assert.False(save.bool_VibrationOnOff);

        // The second ReturnOn, one step into the slide back, plays no sound. The panel stays up
        // until the 30-step slide ends with all icons at 0, and then Input_Setting is back on.
        ui.ReturnOn();
        Steps(1);
        ui.ReturnOn();
        Assert.Equal(2, speaker.playCount);
        Assert.True(ui.UI_Setting.activeSelf);
        Steps(30);
        Assert.All(icons, i => Assert.Equal(0, X(i)));
        Assert.False(ui.UI_Setting.activeSelf);
        Assert.True(ui.UI_Setting_icon.activeSelf);
        Assert.True(Main_UI.Input_Setting);

        ui.CreditGO();
        Steps(1);
        Assert.Equal("Credit", Application.loadedLevelName);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void StageButtonShowsItsStampAndLoadsItsChapter()
    {
        // A best level of 17 shows the stamp on stage 16 only, not on 17 or 18.
        PlayerPrefs.SetInt("BastLevel", 17);
        SaveDate save = Save();
        GameObject roding = Level.Make("Roding", Vector3.zero);
        roding.SetActive(false);
        Main_UI.Input_Setting = true;
        Level.Make<UICameraSlider>("Map", Vector3.zero);
        StageChoice[] stages = new[] { 16, 17, 18 }.Select(n =>
        {
            var s = Level.Make<StageChoice>("Stage" + n, Vector3.zero);
            Level.Make("Clear", Vector3.zero, s.transform);
            s.ThisStage = n;
            s.saveDate = save;
            s.Roding = roding;
            return s;
        }).ToArray();
        StageRabbitPos.PracticeStage = 0;
        Steps(1);
        Assert.Equal(new[] { true, false, false }, stages.Select(s => s.Stamp.activeSelf));

        // None of these three presses loads anything: stage 18 lies above the best level, the
        // second press follows a 150-pixel drag, and the third comes with Input_Setting off after
        // a drag that did not move.
        stages[2].gameObject.SendMessage("OnMouseUp");
        Drag(300, 150);
        stages[1].gameObject.SendMessage("OnMouseUp");
        Drag(300, 300);
        Main_UI.Input_Setting = false;
        stages[1].gameObject.SendMessage("OnMouseUp");
        Steps(1);
        Assert.Equal(0, StageRabbitPos.PracticeStage);
        Assert.False(roding.activeSelf);
        Assert.Null(Application.loadedLevelName);

        // A plain press on stage 17 records it as the practice stage, shows the loading object and
        // loads the scene for stages 16 to 20.
        Main_UI.Input_Setting = true;
        stages[1].gameObject.SendMessage("OnMouseUp");
        Steps(1);
        Assert.Equal(17, StageRabbitPos.PracticeStage);
        Assert.True(roding.activeSelf);
        Assert.Equal("Rabbit3(16~20)", Application.loadedLevelName);

        // With MaxLevel 30, each stage maps to its chapter's scene.
        save.MaxLevel = 30;
        foreach (var (stage, scene) in new[] { (8, "Rabbit"), (12, "Rabbit2_11_15"), (23, "Rabbit4(21~25)"), (30, "Rabbit5(26~30)") })
        {
            stages[0].ThisStage = stage;
            stages[0].gameObject.SendMessage("OnMouseUp");
            Steps(1);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void DraggingTheMapScrollsItWithinItsLimits()
    {
        Main_UI.Input_Setting = true;
        var map = Level.Make<UICameraSlider>("Map", Vector3.zero);
        // Drags scroll 1 unit per 15 pixels, clamped to the limits. 300 to 150 lifts the map from
        // 0 to 10, 300 to 285 adds 1 to reach HighPos 11, another 150 down stays at 11, and 150 up
        // drops it to 1. Input_Slider reads false after the long drag and true after the short
        // one.
        map.HighPos = 11;
        map.LowPos = -10;
        Steps(1);
        Drag(300, 150);
        Assert.Equal(10, map.transform.position.y, 3);
        Assert.False(UICameraSlider.Input_Slider);
        Drag(300, 285);
        Assert.Equal(11, map.transform.position.y, 3);
        Assert.True(UICameraSlider.Input_Slider);
        Drag(300, 150);
        Assert.Equal(11, map.transform.position.y, 3);
        Drag(300, 450);
        Assert.Equal(1, map.transform.position.y, 3);
    }

    [Fact]
    public void DebugLevelButtonsSaveTheLevel()
    {
        PlayerPrefs.SetInt("BastLevel", 7);
        SaveDate save = Save();
        // The level-up button writes WhatLevel, 20, to both the saved BastLevel and MaxLevel;
        // reset writes 1 to both.
        var up = Level.Make<StageLevelUp>("LevelUp", Vector3.zero);
        up.saveDate = save;
        up.WhatLevel = 20;
        var reset = Level.Make<StageLevelReset>("LevelReset", Vector3.zero);
        reset.saveDate = save;
        Steps(1);
        up.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(20, PlayerPrefs.GetInt("BastLevel"));
        Assert.Equal(20, save.MaxLevel);
        reset.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(1, PlayerPrefs.GetInt("BastLevel"));
        Assert.Equal(1, save.MaxLevel);
    }

    [Fact]
    public void TutorialOpensStartsAndLeaves()
    {
        var tap = Level.Make<StageTutorial>("Tutorial", Vector3.zero);
        Steps(1);
        tap.gameObject.SendMessage("OnMouseUp");
        Steps(1);
        Assert.Equal("Rabbit_Tutorial", Application.loadedLevelName);

        // Tutorial_UI, starting with time stopped and Input_Stop false, restores the time scale to
        // 1 and sets Input_Stop.
        Time.timeScale = 0;
        Tutorial_UI.Input_Stop = false;
        var ui = Level.Make<Tutorial_UI>("Canvas", Vector3.zero);
        Steps(1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Tutorial_UI.Input_Stop);
        ui.Skip();
        Steps(1);
        Assert.Equal("MainScene", Application.loadedLevelName);
        ui.Credit();
        Steps(1);
        Assert.Equal("Ending_Credit", Application.loadedLevelName);
    }

    [Fact]
    public void FinderHoldsItselfAndItsChildren()
    {
        var finder = Level.Make<Finder>("Finder", Vector3.zero);
        GameObject child = Level.Make("Child", Vector3.zero, finder.transform);
        Steps(1);
        // obj lists the finder's own object first, then its child.
        Assert.Equal(new[] { finder.gameObject, child }, finder.obj);
    }

    [Fact]
    public void LogoIntroFadesTwiceThenLoadsTitle()
    {
        var logo = Level.Make<LogoTitle>("LogoTitle", Vector3.zero);
        logo.FadeInOut = Level.Make<Image>("Fade", Vector3.zero);
        logo.FadeInOut.color = new Color(0, 0, 0, 1);
        logo.Obmevel = Level.Make("Obmevel", Vector3.zero);
        logo.Logo = Level.Make("Logo", Vector3.zero);
        // The fade starts opaque and loses 0.01 in the first step; with Obmevel shown, it clears
        // to 0.1 or less within 90 steps.
        Steps(1);
        Assert.Equal(0.99f, logo.FadeInOut.color.a, 4);
        Assert.True(logo.Obmevel.activeSelf);
        Assert.False(logo.Logo.activeSelf);
        Assert.True(Level.StepUntil(() => logo.FadeInOut.color.a <= 0.1f, 90));

        int held = 0;
        // Counts steps while the alpha stays unchanged: the clear screen holds for about 90 frames
        // before darkening again.
        for (float a = logo.FadeInOut.color.a; logo.FadeInOut.color.a == a; held++) Steps(1);
        Assert.InRange(held, 89, 91);
        // Within 81 steps Logo replaces Obmevel and the fade is back to at least 0.9. A second
        // clearing follows, and Title loads within 300 steps of it, with the screen dark again.
        Assert.True(Level.StepUntil(() => logo.Logo.activeSelf, 81));
        Assert.False(logo.Obmevel.activeSelf);
        Assert.True(logo.FadeInOut.color.a >= 0.9f);
        Assert.True(Level.StepUntil(() => logo.FadeInOut.color.a <= 0.1f, 90));
        Assert.Null(Application.loadedLevelName);
        Assert.True(Level.StepUntil(() => Application.loadedLevelName == "Title", 300));
        Assert.True(logo.FadeInOut.color.a >= 0.9f);
    }

    [Fact]
    public void CreditsRollWaitFadeAndLoadMainScene()
    {
        var roll = Level.Make<Credit>("Credit", Vector3.zero);
        roll.Loading = Level.Make("Loading", Vector3.zero);
        roll.Loading.SetActive(false);
        roll.FadeOut = Level.Make<Image>("Fade", Vector3.zero);
        roll.FadeOut.enabled = false;
        roll.FadeOut.color = new Color(0, 0, 0, 0);
        Steps(1);
        // The credits rise 0.05 a step, so reaching y = 22 takes about 440 steps (22 / 0.05).
        Assert.Equal(0.05f, roll.transform.position.y, 4);
        Assert.True(Level.StepUntil(() => roll.transform.position.y >= 22, 440));
        // They then hold at 22 for 299 steps, about 5 s, before the fade is enabled at alpha 0.01.
        // Within 90 steps loading shows, the fade is at 0.9 or more, and MainScene has loaded.
        Steps(298);
        Assert.Equal(22, roll.transform.position.y, 1);
        Assert.False(roll.FadeOut.enabled);
        Steps(1);
        Assert.True(roll.FadeOut.enabled);
        Assert.Equal(0.01f, roll.FadeOut.color.a, 4);
        Assert.True(Level.StepUntil(() => roll.Loading.activeSelf, 90));
        Assert.True(roll.FadeOut.color.a >= 0.9f);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void CartoonDragsFromWhereTheLastDragEnded()
    {
        var cartoon = Level.Make<CartoonSlide>("Cartoon", Vector3.zero);
        cartoon.HighPos = 5;
        cartoon.LowPos = -5;
        Steps(1);
        // Each drag moves the cartoon 1 unit per 50 pixels from where the last drag left it,
        // clamped to -5..5. Down 100 gives 2, down 150 more gives 5, down 100 stays at 5, and up
        // 100 gives 3.
        Drag(500, 400);
        Assert.Equal(2, cartoon.transform.position.y, 3);
        Drag(500, 350);
        Assert.Equal(5, cartoon.transform.position.y, 3);
        Drag(500, 400);
        Assert.Equal(5, cartoon.transform.position.y, 3);
        Drag(500, 600);
        Assert.Equal(3, cartoon.transform.position.y, 3);
    }

    [Fact]
    public void PrefsScreenRaisesTheLevelAndClearsAll()
    {
        Level.Make<PlayerPrefsTest>("PlayerPrefsTest", Vector3.zero);
        Steps(1);
        // Releases at y = 115 leave the saved level at 2, then 3. A release at y = 145 clears the
        // prefs, after which the next release at 115 gives 2 again.
        Click(150, 115);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Click(150, 115);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        PlayerPrefs.SetInt("BastLevel", 9);
        Click(150, 145);
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, PlayerPrefs.GetInt("BastLevel"));
        Click(150, 115);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void SecretButtonsInOrderUnlockTheEvent()
    {
        PlayerPrefs.SetInt("BastLevel", 10);
        var ev = Level.Make<Event_Cs>("Event", Vector3.zero);
        ev.saveDate = Save();
        ev.ChangeColorObject = Level.Make("Secret", Vector3.zero);
        MeshRenderer secret = ev.ChangeColorObject.AddComponent<MeshRenderer>();
        secret.sharedMaterial = new Material();
        EventButton[] buttons = Enumerable.Range(1, 3).Select(i => Level.Make<EventButton>("Secret" + i, Vector3.zero)).ToArray();
        foreach (EventButton b in buttons) b.m_event = ev;
        ev.SecretObject_1 = buttons[0];
        ev.SecretObject_2 = buttons[1];
        ev.SecretObject_3 = buttons[2];
        Steps(1);
        // The secret object starts tinted (0, 0.8, 1). Pressing button 3 first leaves it off,
        // while pressing 1, 2, 3 in order turns the object white and saves Event as 1. Afterwards,
        // a press on a reset first button no longer turns it on.
        Assert.Equal(new Color(0, 0.8f, 1, 1), secret.material.color);

        buttons[2].gameObject.SendMessage("OnMouseUp");
        Steps(1);
        Assert.False(buttons[2].ButtonOn);
        foreach (EventButton b in buttons)
        {
            b.gameObject.SendMessage("OnMouseUp");
            Steps(1);
        }
        Assert.Equal(Color.white, secret.material.color);
        Assert.Equal(1, PlayerPrefs.GetInt("Event"));
        buttons[0].ButtonOn = false;
        buttons[0].gameObject.SendMessage("OnMouseUp");
        Assert.False(buttons[0].ButtonOn);
    }
}
