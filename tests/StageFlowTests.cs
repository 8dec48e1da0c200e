/*
 * Checks stage progress, audio, settings, the pause and popup buttons, fades, monster groups and
 * stamp animations, each in a fresh scene from the Scene base. Build lays out a level at a chosen
 * stage with start points along x. Clear puts the rabbit on a point and waits for the stage
 * counter to rise, and Trigger reads a point's ClearTrigger so tests can compare it with
 * flow.clearTrigger to see which point is the goal. Fade and Goal build fade overlays and goal
 * triggers on their own, without a rabbit model. The tests treat a non-null
 * Application.loadedLevelName as a requested scene load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageFlowTests : Scene
{
    /// <summary>A level at that stage: floor, sound, rabbit, stage flow with start points apart from x first on, a camera area for each.</summary>
    static StageRabbitPos Build(int stage, int points, int apart = 4, int first = 0)
    {
        StageRabbitPos.PracticeStage = stage;
        Game_UI.Input_Stop = false;
        var starts = new Vector3[points];
        // Build(12, 6) puts points at x 0, 4, 8, 12, 16 and 20, with a floor from x -1 to 24.
        for (int i = 0; i < points; i++) starts[i] = new Vector3(first + apart * i, 0.5f, 0);
        Level.Floor(first - 1, first + apart * points, -1, 1);
        SoundManager sound = Level.Sound();
        StageRabbitPos flow = Level.Stage(sound, Level.Rabbit(sound, starts[0]), starts);
        CameraTest camera = flow.camera;
        // One camera entry per start point, each a copy of the first center, so the camera arrays
        // are as long as StartPos.
        camera.Map_Center = Enumerable.Repeat(camera.Map_Center[0], points).ToArray();
        // Entrance and exit z values of -100 and -120 lie far from the points at z 0.
        camera.Map_Entrance_zPos = Enumerable.Repeat(-100f, points).ToArray();
        camera.Map_Eixt_zPos = Enumerable.Repeat(-120f, points).ToArray();
        return flow;
    }

    /// <summary>The rabbit steps into StartPos[point]; runs until the stage has gone up.</summary>
    static void Clear(StageRabbitPos flow, int point)
    {
        int stage = StageRabbitPos.PracticeStage;
        // Placing the rabbit on the point's position should raise PracticeStage by one within five
        // frames.
        flow.Rabbit.transform.position = flow.StartPos[point].transform.position;
        Assert.True(Level.StepUntil(() => StageRabbitPos.PracticeStage == stage + 1, 5));
    }

    static ClearTrigger Trigger(StageRabbitPos flow, int point) { return flow.StartPos[point].GetComponent<ClearTrigger>(); }

    /// <summary>A fade overlay in that mode, its image black at that alpha, its Loading hidden.</summary>
    static FadeInOut Fade(FadeInOut.FadeType type, float alpha)
    {
        // Built alone, with no rabbit or stage, so only its mode and starting alpha drive it.
        var fade = Level.Make<FadeInOut>("Fade", Vector3.zero);
        fade.m_FadeType = type;
        fade.image = Level.Make<Image>("Image", Vector3.zero, fade.transform);
        fade.image.color = new Color(0, 0, 0, alpha);
        fade.Loading = Level.Make("Loading", Vector3.zero, fade.transform);
        fade.Loading.SetActive(false);
        return fade;
    }

    /// <summary>A goal trigger with T and a rabbit body standing in it.</summary>
    static T Goal<T>() where T : MonoBehaviour, new()
    {
        // The body stands in the goal from the start, so no movement is needed to reach it.
        Level.Body(new Vector3(0, 0.5f, 0));
        return Level.Box("Goal", new Vector3(0, 0.5f, 0), true).AddComponent<T>();
    }

    [Fact]
    public void LaterChapterStageStartsAtItsPointAndClearSavesTheBestLevel()
    {
        // At stage 12 the rabbit starts on point 1 after one frame, and point 2 is the goal.
        StageRabbitPos flow = Build(12, 6);
        Steps(1);
        Assert.Equal(flow.StartPos[1].transform.position, flow.Rabbit.transform.position);
        Assert.Same(Trigger(flow, 2), flow.clearTrigger);
        // The wait stops on either condition and both are then asserted, so input and time resume
        // on the same frame.
        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop || Time.timeScale != 0, 200));
        Assert.True(Game_UI.Input_Stop);
        Assert.Equal(1, Time.timeScale);

        // Clearing stage 12 saves 13 as the best level, plays the clear clip and moves the goal to
        // point 3.
        Clear(flow, 2);
        Steps(1);
        Assert.Equal(13, StageRabbitPos.PracticeStage);
        Assert.Equal(13, PlayerPrefs.GetInt("BastLevel"));
        AudioSource stageSource = flow.sound.stage.Stage_Source;
        Assert.Equal("Stage_ClearSound_Clip", stageSource.clip.name);
        Assert.True(stageSource.isPlaying);
        Assert.Same(Trigger(flow, 3), flow.clearTrigger);

        SceneManager.NewScene();
        // A saved best of 20 remains after clearing stage 12, so a lower stage does not overwrite
        // it.
        PlayerPrefs.SetInt("BastLevel", 20);
        flow = Build(12, 6);
        Level.StepUntil(() => Game_UI.Input_Stop, 200);
        Clear(flow, 2);
        Steps(1);
        Assert.Equal(20, PlayerPrefs.GetInt("BastLevel"));

        SceneManager.NewScene();
        // Points lie at x -6, 0 and 6; stage 2 starts on x 0, and running right to x 6 clears it.
        flow = Build(2, 3, 6, -6);
        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop, 200));
        Assert.Equal(new Vector3(0, 0.5f, 0), flow.Rabbit.transform.position);
        Input.SetKeyDown(KeyCode.RightArrow);
        Assert.True(Level.StepUntil(() => StageRabbitPos.PracticeStage == 3, 120));
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void ClearingStageNineteenCrossfadesToBossMusicAndBubblesPlayEveryTenSeconds()
    {
        StageRabbitPos flow = Build(19, 6);
        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop, 200));
        AudioSource bubble = flow.sound.bubble.Bubble_Speaker.GetComponent<AudioSource>();
        // Each step here is 0.5 s: 9.5 s gives no bubble, 10.5 s gives one and 21 s gives two, so
        // one plays every ten seconds.
        Steps(19, 0.5f);
        Assert.Equal(0, bubble.playCount);
        Steps(2, 0.5f);
        Assert.Equal(1, bubble.playCount);
        Steps(21, 0.5f);
        Assert.Equal(2, bubble.playCount);

        AudioSource main = flow.sound.main_bgm.Main_BGM_Source, boss = flow.sound.boss_bgm.Boss_BGM_Source;
        Assert.Equal(0, boss.volume);
        Assert.Equal(0.5f, main.volume);
        Clear(flow, 4);
        Assert.True(boss.isPlaying);
        // Each frame moves 0.05 of volume from main to boss, so at frame 3 boss is 0.15 and main
        // 0.35; main stops once it reaches 0 on frame 10.
        for (int frame = 1; frame <= 10; frame++)
        {
            Assert.Equal(0.05 * frame, boss.volume, 4);
            Assert.Equal(0.5 - 0.05 * frame, main.volume, 4);
            Assert.Equal(frame < 10, main.isPlaying);
            Steps(1);
        }
        Steps(2);
        Assert.Equal(0.5, boss.volume, 4);
        // Once the crossfade is done, a new main volume stays as set.
        main.volume = 0.3f;
        Steps(1);
        Assert.Equal(0.3f, main.volume);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void SavedSettingsApplyAtStartAndChangesAreSaved()
    {
        // A stored Sound of 1 mutes every source under the sound manager after the first frame.
        PlayerPrefs.SetInt("Sound", 1);
        StageRabbitPos flow = Build(1, 2);
        Steps(1);
        AudioSource[] sources = flow.sound.GetComponentsInChildren<AudioSource>();
        Assert.All(sources, s => Assert.True(s.mute));
        SaveDate save = flow.saveDate;
        Assert.Equal(1, save.MaxLevel);

        // Clearing bool_SoundOnOff unmutes the sources within a frame and stores Sound as 0.
        save.bool_SoundOnOff = false;
        Steps(1);
        Assert.All(sources, s => Assert.False(s.mute));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", -1));

        // Clearing bool_VibrationOnOff stores Vibration as 1 and gives one vibrate call.
        save.bool_VibrationOnOff = false;
        Steps(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Vibration"));
        Assert.Equal(1, Handheld.vibrateCount);

        Assert.False(Application.quitCalled);
        // Escape makes the application quit on the next frame.
        Input.SetKeyDown(KeyCode.Escape);
        Steps(1);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void CountdownShowsThreeTwoOneStartThenPlayBegins()
    {
        StageRabbitPos flow = Build(1, 2);
        Game_UI ui = flow.Ui;
        GameObject[] signals = { ui.Signal_3, ui.Signal_2, ui.Signal_1, ui.Signal_Start };
        var shown = new List<GameObject>();
        Assert.True(Level.StepUntil(() =>
        {
            // Checked every frame: at most one signal shows, and each newly shown signal is
            // appended, so shown records their order.
            Assert.True(signals.Count(s => s.activeSelf) <= 1);
            shown.AddRange(signals.Where(s => s.activeSelf && !shown.Contains(s)));
            return Game_UI.Input_Stop;
        }, 200));
        Assert.Equal(signals, shown);
        Assert.All(signals, s => Assert.False(s.activeSelf));
        AudioSource stageSource = flow.sound.stage.Stage_Source;
        Assert.Equal("Stage_StartingSigna_Sound_Clip", stageSource.clip.name);
        // The starting clip plays once for each of the four signals.
        Assert.Equal(4, stageSource.playCount);
        Assert.True(ui.UI_Stop_icon.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(flow.sound.main_bgm.Main_BGM_Source.isPlaying);
        Assert.True(flow.sound.boss_bgm.Boss_BGM_Source.isPlaying);
    }

    [Fact]
    public void PauseMenuSlidesOutTogglesSettingsAndResumesAfterACountdown()
    {
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Vibration", 1);
        StageRabbitPos flow = Build(1, 2);
        Game_UI ui = flow.Ui;
        SaveDate save = flow.saveDate;
        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop, 200));
        AudioSource main = flow.sound.main_bgm.Main_BGM_Source, boss = flow.sound.boss_bgm.Boss_BGM_Source;

        // GameStop acts at once, with no frame stepped: the popup shows, time stops, input is
        // blocked and neither track plays.
        ui.GameStop();
        Assert.True(ui.UI_Stop.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game_UI.Input_Stop);
        Assert.False(main.isPlaying || boss.isPlaying);
        RectTransform soundIcon = ui.UI_Sound_On_icon.GetComponent<RectTransform>(), menu = ui.UI_Stop_Main.GetComponent<RectTransform>();
        // The icon and the menu slide to x -30 within two frames even though timeScale is 0.
        Steps(2);
        Assert.Equal(-30, soundIcon.anchoredPosition.x);
        Assert.Equal(-30, menu.anchoredPosition.x);
        ui.SoundOn();
        Assert.True(ui.UI_Sound_On_icon.activeSelf);
        Assert.True(save.bool_SoundOnOff);

        Steps(30);
        // A second SoundOn thirty frames later leaves the off icon shown and the flag false, so
        // the result depends on the current setting; VibrationOff here shows the on icon with the
        // flag true.
        ui.SoundOn();
        ui.VibrationOff();
        Assert.True(ui.UI_Sound_Off_icon.activeSelf && !ui.UI_Sound_On_icon.activeSelf);
        Assert.False(save.bool_SoundOnOff);
        Assert.True(ui.UI_Vibration_On_icon.activeSelf && !ui.UI_Vibration_Off_icon.activeSelf);
        Assert.True(save.bool_VibrationOnOff);

        // CarryOn slides the menu back to 0 and hides it within 40 frames, then restarts the
        // countdown at 3 with time still stopped; time and music resume when the countdown ends.
        ui.CarryOn();
        Assert.True(Level.StepUntil(() => !ui.UI_Stop.activeSelf, 40));
        Assert.Equal(0, soundIcon.anchoredPosition.x);
        Assert.Equal(0, menu.anchoredPosition.x);
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.Signal_3.activeSelf);
        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop, 200));
        Assert.Equal(1, Time.timeScale);
        Assert.True(main.isPlaying && boss.isPlaying);
    }

    [Fact]
    public void PopupButtonsGoToMainKeepGoingAndReplay()
    {
        StageRabbitPos flow = Build(12, 6);
        Game_UI ui = flow.Ui;
        Steps(1);
        ui.UI_Clear.SetActive(true);
        // KeepGoing hides the clear popup and moves the goal from point 2 to point 3.
        ui.KeepGoing();
        Steps(1);
        Assert.False(ui.UI_Clear.activeSelf);
        Assert.Same(Trigger(flow, 3), flow.clearTrigger);

        ui.UI_Die.SetActive(true);
        // Replay should reload the level named here.
        Application.loadedLevelName = "Rabbit3(16~20)";
        ui.Replay();
        Application.loadedLevelName = null; // set again at the frame's end only if Replay asked
        Steps(1);
        Assert.False(ui.UI_Die.activeSelf);
        Assert.Equal("Rabbit3(16~20)", Application.loadedLevelName);

        Time.timeScale = 0;
        // GoMain restores timeScale to 1 at once and requests MainScene on the next frame.
        ui.GoMain();
        Assert.Equal(1, Time.timeScale);
        Steps(1);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void ChapterEndDarkensThenLoadsTheNextChapterOrTheEnding()
    {
        FadeInOut fade = Fade(FadeInOut.FadeType.BossFadeIn, 0);
        EndPos end = Goal<EndPos>();
        end.NextScene = "Rabbit3(16~20)";
        end.isChangeScene = fade;
        fade.isClear = end;
        // Over 31 frames alpha rises from 0 to 0.3, about 0.01 a frame, with the image shown and
        // Loading still hidden.
        Steps(31);
        Assert.True(fade.image.enabled);
        Assert.Equal(0.3, fade.image.color.a, 3);
        Assert.False(fade.Loading.activeSelf);
        // Loading appears once alpha reaches about 0.9, and the next scene is requested one frame
        // later.
        Assert.True(Level.StepUntil(() => fade.Loading.activeSelf, 61));
        Assert.InRange(fade.image.color.a, 0.9f, 0.911f);
        Assert.Null(Application.loadedLevelName);
        Steps(1);
        Assert.Equal("Rabbit3(16~20)", Application.loadedLevelName);

        SceneManager.NewScene();
        fade = Fade(FadeInOut.FadeType.BossFadeIn, 0);
        end = Goal<EndPos>();
        // With Rabbit9 as the next scene, nothing loads within 200 frames.
        end.NextScene = "Rabbit9";
        end.isChangeScene = fade;
        fade.isClear = end;
        Steps(200);
        Assert.Null(Application.loadedLevelName);

        SceneManager.NewScene();
        fade = Fade(FadeInOut.FadeType.BossFadeIn, 0);
        // GameClear loads Ending_Cartoon within 100 frames, with Loading shown.
        GameClear clear = Goal<GameClear>();
        clear.Clear = fade;
        fade.AllClear = clear;
        Assert.True(Level.StepUntil(() => Application.loadedLevelName == "Ending_Cartoon", 100));
        Assert.True(fade.Loading.activeSelf);
    }

    [Fact]
    public void TitleFadesOutToTheTutorialOnceThenToTheCartoon()
    {
        Fade(FadeInOut.FadeType.MainScene, 1);
        // Starting opaque, the title loads nothing for 779 frames, then within 160 more it opens
        // the tutorial and stores TutorialGo as 1.
        Steps(779);
        Assert.Null(Application.loadedLevelName);
        Assert.True(Level.StepUntil(() => Application.loadedLevelName != null, 160));
        Assert.Equal("Rabbit_Tutorial_One", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialGo"));

        SceneManager.NewScene();
        // With TutorialGo already 1, a click after 300 frames leads to CartoonScene instead.
        PlayerPrefs.SetInt("TutorialGo", 1);
        Fade(FadeInOut.FadeType.MainScene, 0.8f);
        Steps(300);
        Input.SetMouseButtonDown(Vector3.zero);
        Assert.True(Level.StepUntil(() => Application.loadedLevelName != null, 160));
        Assert.Equal("CartoonScene", Application.loadedLevelName);
    }

    [Fact]
    public void FadeInRunsToTransparentAndFadeOutToOpaqueThenStop()
    {
        FadeInOut fadeIn = Fade(FadeInOut.FadeType.FadeIn, 1), fadeOut = Fade(FadeInOut.FadeType.FadeOut, 0);
        // 45 frames move alpha by 0.9 at 0.02 a frame: from 1 to 0.1 for the fade-in and from 0 to
        // 0.9 for the fade-out.
        Steps(45);
        Assert.Equal(0.1, fadeIn.image.color.a, 3);
        Assert.Equal(0.9, fadeOut.image.color.a, 3);
        Steps(10);
        // Ten more frames reach the end, overshooting by less than one step, and ten after that
        // leave both colors unchanged.
        Assert.True(fadeIn.image.color.a <= 0 && fadeIn.image.color.a > -0.02f);
        Assert.True(fadeOut.image.color.a >= 1 && fadeOut.image.color.a < 1.02f);
        Color inColor = fadeIn.image.color, outColor = fadeOut.image.color;
        Steps(10);
        Assert.Equal(inColor, fadeIn.image.color);
        Assert.Equal(outColor, fadeOut.image.color);
    }

    [Fact]
    public void MonsterGroupsFollowTheStageInItsChapter()
    {
        StageRabbitPos.PracticeStage = 12;
        var manager = Level.Make<MonsterManager>("MonsterManager", Vector3.zero);
        manager.Monster = new MonsterClass[6];
        for (int i = 0; i < 6; i++)
        {
            manager.Monster[i] = Level.Make<MonsterClass>("Monsters" + i, Vector3.zero);
            manager.Monster[i].Monster_Level = new[] { Level.Make("Monster", Vector3.zero, manager.Monster[i].transform) };
        }
        // Group 3 starts inactive yet is shown at stage 12, along with groups 1 and 2, so the
        // manager sets each group's active state itself.
        manager.Monster[3].Monster_Level[0].SetActive(false);
        Steps(5);
        bool[] shown = manager.Monster.Select(m => m.Monster_Level[0].activeSelf).ToArray();
        Assert.Equal(new[] { false, true, true, true, false, false }, shown);
        // At stage 16, groups 0 to 2 show and the rest hide within five frames of the change.
        StageRabbitPos.PracticeStage = 16;
        Steps(5);
        shown = manager.Monster.Select(m => m.Monster_Level[0].activeSelf).ToArray();
        Assert.Equal(new[] { true, true, true, false, false, false }, shown);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void StampsPulseOnceOnAFirstRunAndAreSaved()
    {
        var save = Level.Make<SoleSaveDate>("SoleSaveDate", Vector3.zero);
        // Thirty stamps named Sole1 to Sole30; on a first run every stamp starts its animation.
        for (int i = 0; i < 30; i++) save.soleAnim[i] = Level.Make<SoleAnim>("Sole" + (i + 1), Vector3.zero);
        Steps(1);
        Assert.All(save.soleAnim, a => Assert.True(a.Anim_On));

        Transform stamp = save.soleAnim[0].transform;
        var peaks = new List<float>();
        float last = 0;
        bool rising = true;
        Assert.True(Level.StepUntil(() =>
        {
            float x = stamp.localScale.x;
            // A peak is recorded when x falls after rising, so 2.4, 2.5, 2.4 records 2.5.
            if (rising && x < last) peaks.Add(last);
            rising = x >= last;
            last = x;
            return !save.soleAnim[0].Anim_On;
        }, 200));
        float[] expected = { 2.5f, 1.8f, 1.4f }; // 0.1 steps from 1 may pass a peak by one step
        Assert.Equal(3, peaks.Count);
        for (int i = 0; i < 3; i++) Assert.InRange(peaks[i], expected[i], expected[i] + 0.11f);
        // After three pulses of falling height, the stamp rests at scale 1.1 in x and y.
        Assert.Equal(new Vector3(1.1f, 1.1f, 1), stamp.localScale);
        Steps(1);
        Assert.All(Enumerable.Range(1, 30), n => Assert.Equal(1, PlayerPrefs.GetInt("SoleDate_" + n)));

        // A second save object finds every SoleDate_n stored as 1, and none of its stamps animate.
        var next = Level.Make<SoleSaveDate>("SoleSaveDate", Vector3.zero);
        for (int i = 0; i < 30; i++) next.soleAnim[i] = Level.Make<SoleAnim>("Sole" + (i + 1), Vector3.zero);
        Steps(1);
        Assert.All(next.soleAnim, a => Assert.False(a.Anim_On));
        Assert.Equal(0, SceneManager.exceptionCount);
    }
}
