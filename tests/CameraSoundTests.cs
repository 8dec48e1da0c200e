using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CameraSoundTests : Scene
{
    static void Near(Vector3 expected, Vector3 actual)
    {
        // Compares by the length of the difference, so with 0.01 an error of 0.006 on each of two
        // axes (length about 0.0085) still passes.
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
    }

    static AudioSource Source(SoundManager sound, string group)
    {
        // Every speaker is a child named after its group plus "_Speaker", so "Camera_UI" finds
        // "Camera_UI_Speaker".
        return sound.transform.FindChild(group + "_Speaker").GetComponent<AudioSource>();
    }

    /// <summary>A follow camera at (0, 0, -10) turned to yaw 90, one area from z -20 to -40 centred at z -30.</summary>
    static CameraTest Camera(SoundManager sound, Transform rabbit)
    {
        var camera = Level.Make<CameraTest>("Main Camera", new Vector3(0, 0, -10));
        camera.transform.eulerAngles = new Vector3(0, 90, 0);
        // The rabbit is both the follow target and the Rabbit that the area checks read.
        camera.target = camera.Rabbit = rabbit;
        camera.MainCamera = camera.transform;
        camera.Map_Center = new[] { Level.Make("Map_Center", new Vector3(0, 0, -30)).transform };
        camera.Map_Entrance_zPos = new[] { -20f };
        camera.Map_Eixt_zPos = new[] { -40f };
        camera.distance = 10;
        camera.height = 10;
        camera.NewDistance = 5;
        camera.NewHeight = 20;
        camera.sound = sound;
        return camera;
    }

    [Fact]
    public void FollowCameraSwitchesToTheAreaViewAndBack()
    {
        StageRabbitPos.PracticeStage = 1;
        SoundManager sound = Level.Sound();
        Transform rabbit = Level.Make("Rabbit", Vector3.zero, null, "Rabbit").transform;
        Transform camera = Camera(sound, rabbit).transform;
        AudioSource change = Source(sound, "Camera_UI");

        // After one frame the expected position is 10 behind the rabbit along x, because yaw 90
        // puts the camera's back along -x, while the height has only come 0.5 of the way toward
        // 10, one twentieth of the gap.
        Steps(1);
        Near(new Vector3(-10, 0.5f, 0), camera.position);
        Near((rabbit.position - camera.position).normalized, camera.forward);
        // Over 200 frames the height closes its gap, so the camera sits at the full follow height
        // of 10.
        Steps(200);
        Near(new Vector3(-10, 10, 0), camera.position);

        // At z -18.5 the rabbit has not yet crossed the entrance at z -20, so the camera keeps
        // following it on z.
        rabbit.position = new Vector3(0, 0, -18.5f);
        Steps(1);
        Near(new Vector3(-10, 10, -18.5f), camera.position);
        // At z -22 the rabbit is inside the area, so the camera jumps to the area centre's z of
        // -30 at the new distance of 5, and its height starts easing from 10 toward 20 (10.5 after
        // one frame), and the change sound plays once.
        rabbit.position = new Vector3(0, 0, -22);
        Steps(1);
        Near(new Vector3(-5, 10.5f, -30), camera.position);
        Assert.Equal("Camera_CameraChangeSound_Clip", change.clip.name);
        Assert.Equal(1, change.playCount);
        Steps(200);
        Near(new Vector3(-5, 20, -30), camera.position);

        // At z -32 the rabbit is still before the exit at z -40, so the area view stays where it
        // was.
        rabbit.position = new Vector3(0, 0, -32);
        Steps(1);
        Near(new Vector3(-5, 20, -30), camera.position);
        // Past the exit at z -42 the camera goes back to following at distance 10, its height
        // easing down from 20 (19.5 after one frame), and the change sound plays a second time.
        rabbit.position = new Vector3(0, 0, -42);
        Steps(1);
        Near(new Vector3(-10, 19.5f, -42), camera.position);
        Assert.Equal(2, change.playCount);
    }

    [Fact]
    public void BossStageMovePointSlidesOntoTheBossCentrePastTheExitLine()
    {
        // With PracticeStage set to 20, the test expects the camera script to move Boss_MoveCenter
        // once the rabbit crosses the exit line.
        StageRabbitPos.PracticeStage = 20;
        Transform rabbit = Level.Make("Rabbit", new Vector3(0, 0, -39), null, "Rabbit").transform;
        CameraTest camera = Camera(Level.Sound(), rabbit);
        Transform move = (camera.Boss_MoveCenter = Level.Make("Boss_MoveCenter", new Vector3(0, 0, -40))).transform;
        camera.Boss_CameraCenter = Level.Make("Boss_CameraCenter", new Vector3(2, 1, -41.2f));

        // With the rabbit at z -39, still before the exit at -40, the move point stays at its own
        // position.
        Steps(3);
        Near(new Vector3(0, 0, -40), move.position);
        // Once the rabbit is past the exit at -40.5, the move point first takes the rabbit's
        // position, then within ten frames reaches the boss camera centre.
        rabbit.position = new Vector3(0, 0, -40.5f);
        Steps(1);
        Near(new Vector3(0, 0, -40.5f), move.position);
        Steps(10);
        Near(camera.Boss_CameraCenter.transform.position, move.position);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void TutorialCameraFollowsItsTargetAndStaysPutWithout()
    {
        var camera = Level.Make<CameraTutorial>("Main Camera", new Vector3(0, 0, -10));
        Transform rabbit = Level.Make("Rabbit", new Vector3(3, 1, 4)).transform;
        camera.target = rabbit;
        camera.distance = 10;
        camera.height = 5;

        // The camera ends 10 behind the rabbit on z (4 - 10 = -6), while y has moved one twentieth
        // of the way from 0 toward 1 + 5 = 6, giving 0.3.
        Steps(1);
        Near(new Vector3(3, 0.3f, -6), camera.transform.position);
        Near((rabbit.position - camera.transform.position).normalized, camera.transform.forward);

        // Once the target is destroyed, the expected result is that the camera neither moves nor
        // throws on the following frames.
        Object.Destroy(rabbit.gameObject);
        Steps(1);
        Vector3 kept = camera.transform.position;
        Steps(3);
        Assert.Equal(kept, camera.transform.position);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void Level25MoveCentreSlidesOntoEachCheckpointInOrder()
    {
        var camera = Level.Make<Camera_Level_25>("Camera_Level_25", Vector3.zero);
        camera.Rabbit = Level.Make("Rabbit", Vector3.zero, null, "Rabbit");
        Transform centre = (camera.MoveCenter = Level.Make("MoveCenter", Vector3.zero)).transform;
        camera.ChangeCenter = new[] { Level.Make("C1", new Vector3(1, 2, -1.2f)).transform, Level.Make("C2", new Vector3(0, 3, -3)).transform };
        camera.Change_Point_Z = new[] { -10f, -20f };

        // Before the rabbit passes the first change point at z -10, the move centre stays at the
        // origin.
        Steps(3);
        Near(Vector3.zero, centre.position);
        // At z -11 the first point is passed, so the centre starts toward C1 (z -0.5 after one
        // frame) and is on C1 within ten frames; passing z -20 then sends it to C2 in the same
        // way.
        camera.Rabbit.transform.position = new Vector3(0, 0, -11);
        Steps(1);
        Near(new Vector3(0, 0, -0.5f), centre.position);
        Steps(10);
        Near(new Vector3(1, 2, -1.2f), centre.position);
        camera.Rabbit.transform.position = new Vector3(0, 0, -21);
        Steps(10);
        Near(new Vector3(0, 3, -3), centre.position);
    }

    [Fact]
    public void ShakeMovesTheCameraForHalfASecondThenStops()
    {
        Vector3 start = new Vector3(1, 2, 3);
        var shake = Level.Make<CameraShake>("Main Camera", start);
        shake.shakeAmount = 0.1f;
        // At 60 frames a second, half a second lasts 30 frames; up to 31 are allowed because
        // subtracting 1/60 thirty times from 0.5 may leave a small positive remainder.
        CameraShake.shake = 0.5f;
        int frames = 0;
        for (; CameraShake.shake > 0 && frames < 100; frames++)
        {
            Steps(1);
            // While the shake lasts, the offset from the start must be nonzero and at most
            // shakeAmount of 0.1, with a small margin for rounding.
            if (CameraShake.shake > 0) Assert.InRange((shake.transform.position - start).magnitude, 1e-6f, 0.1001f);
        }
        Assert.InRange(frames, 30, 31);
        Assert.Equal(start, shake.transform.position);
        // With no shake, the camera stays where it was moved. A new 0.1 second shake (about six
        // frames) must reach exactly 0 within ten frames and leave the camera at this new
        // position, not at the first start.
        shake.transform.position = start + Vector3.up;
        Steps(5);
        CameraShake.shake = 0.1f;
        Assert.True(Level.StepUntil(() => CameraShake.shake == 0, 10));
        Assert.Equal(0f, CameraShake.shake);
        Assert.Equal(start + Vector3.up, shake.transform.position);
    }

    [Fact]
    public void SoundEffectsPlayTheirClipOnTheirGroupSpeaker()
    {
        SoundManager sound = Level.Sound();
        // method, speaker group, clip, volume spread, pitch from, pitch to (about 0.5 and 1)
        var effects = new (string, string, string, float, float, float)[]
        {
            ("Button_PushSound", "Button", "Button_PushSound", 0, -.2f, .2f),
            ("Button_FailSound", "Button", "Button_FailSound", 0, -.1f, .1f),
            ("Button_ComeUpSound", "Button", "Button_ComeUpSound", .2f, -.2f, .2f),
            ("Button_GenerateSound", "Button", "Button_GenerateSound", .2f, -.2f, .2f),
            ("Door_SlideSound", "Door_Wall", "Door_SlideSound", .2f, -.2f, .2f),
            ("Door_DominoSound", "Door_Wall", "Door_DominoSound", .2f, -.2f, .2f),
            ("Wall_WallUpSound", "Door_Wall", "Wall_WallUpSound", 0, -.1f, .1f),
            ("Wall_WallSlideSound", "Door_Wall", "Wall_WallSlideSound", 0, -.2f, .2f),
            ("Stage_ClearSound", "Stage", "Stage_ClearSound", .2f, -.2f, .2f),
            ("Stage_FailedSound", "Stage", "Stage_FailedSound", .2f, -.2f, .2f),
            ("Stage_StartingSigna_Sound", "Stage", "Stage_StartingSigna_Sound", 0, 0, 0),
            ("Stage_WrongSound", "Stage", "Stage_Wrong_Sound", .2f, -.3f, 0),
            ("Bubble_BubbleSound", "Bubble", "Bubble_BubbleSound", .2f, -.2f, .2f),
            ("Camera_CameraChangeSound", "Camera_UI", "Camera_CameraChangeSound", .2f, -.1f, .1f),
            ("UI_ButtonSound", "Camera_UI", "UI_ButtonSound", .2f, -.2f, .2f),
            ("Rabbit_DieSound", "Rabbit", "Rabbit_DieSound", 0, -.1f, .1f),
            ("Rabbit_TurnSound", "Rabbit", "Rabbit_TurnSound", .1f, -.1f, .1f),
            ("Rabbit_HoleFallSound", "Rabbit", "Rabbit_HoleFallSound", 0, 0, 0),
            ("Rabbit_HoleOutSound", "Rabbit", "Rabbit_HoleOutSound", 0, 0, 0),
            ("Turtle_AttackSound", "Turtle", "Turtle_AttackSound", .1f, -.1f, .1f),
            ("Turtle_RushSound", "Turtle", "Turtle_RushSound", .2f, -.2f, .2f),
            ("Turtle_EggSound", "Turtle", "Turtle_EggSound", .2f, -.2f, .2f),
            ("Seahorse_TurnSound", "Seahorse", "Seahorse_TurnSound", .2f, 0, 0),
            ("Octopus_TurnSound", "Octopus", "Octopus_TurnSound", .2f, -.2f, .2f),
            ("Octopus_UpOutSound", "Octopus", "Octopus_UpOutSound", .2f, -.2f, .2f),
            ("Puffer_InflateSound", "Puffer", "Puffer_InflateSound", .2f, -.2f, .2f),
            ("Puffer_ThomSound", "Puffer", "Puffer_ThomSound", .2f, -.2f, .2f),
            ("Shark_BiteSound", "Shark", "Shark_BiteSound", .2f, -.2f, .2f),
            ("Dragon_AttakSound", "Dragon", "Dragon_AttackSound", .2f, -.2f, .2f),
            ("Dragon_NasalSound", "Dragon", "Dragon_NasalSound", .2f, -.2f, .2f),
            ("Boss_EarthquakeSound", "Boss", "Boss_EarthquakeSound", .2f, -.2f, .2f),
        };
        // Each row stops the speaker and sets its volume to 1 first, so the checks can only pass
        // if the method itself chose the clip, started playback and set volume and pitch. Where a
        // row's method name and clip name differ, both are kept as written.
        foreach (var (method, group, clip, volume, pitchFrom, pitchTo) in effects)
        {
            AudioSource source = Source(sound, group);
            source.volume = 1;
            source.Stop();
            typeof(SoundManager).GetMethod(method).Invoke(sound, null);
            Assert.Equal(clip + "_Clip", source.clip.name);
            Assert.True(source.isPlaying, method);
            // Volume must lie within the row's spread of 0.5, with 0.0001 of slack, so a spread of
            // 0.2 allows 0.3 to 0.7.
            Assert.InRange(source.volume, 0.4999f - volume, 0.5001f + volume);
            // Pitch must lie between 1 plus the row's "from" and 1 plus its "to", so -0.3 and 0
            // allow 0.7 to 1.
            Assert.InRange(source.pitch, 0.9999f + pitchFrom, 1.0001f + pitchTo);
        }

        Level.Sound().Rabbit_RunStop();
        AudioSource rabbit = Source(sound, "Rabbit");
        sound.Rabbit_RunSound();
        Assert.True(rabbit.loop && rabbit.isPlaying);
        Assert.Equal("Rabbit_RunSound_Clip", rabbit.clip.name);
        sound.Rabbit_RunStop();
        Assert.False(rabbit.isPlaying);
        // Playing a one-shot effect on the same speaker must clear the loop flag that the run
        // sound set.
        sound.Rabbit_TurnSound();
        Assert.False(rabbit.loop);

        // With no bite clip assigned, calling the bite sound must neither start the speaker nor
        // add to its play count.
        sound.shark.Shark_BiteSound_Clip = null;
        AudioSource shark = Source(sound, "Shark");
        int played = shark.playCount;
        shark.Stop();
        sound.Shark_BiteSound();
        Assert.False(shark.isPlaying);
        Assert.Equal(played, shark.playCount);
    }

    [Fact]
    public void MusicPausesAndResumesAndMuteCoversEveryGroup()
    {
        SoundManager sound = Level.Sound();
        AudioSource main = Source(sound, "Main_BGM");
        sound.Main_BGM_Sound();
        Assert.Equal("Main_BGM_Sound_Clip", main.clip.name);
        Assert.True(main.loop && main.isPlaying);
        Assert.Equal(0.5f, main.volume);
        sound.Main_BGM_Sound_Pause();
        Assert.False(main.isPlaying);
        // Resuming after a pause keeps the same clip, whereas Main_BGM_Scene_Sound swaps in a
        // different looping clip.
        sound.Main_BGM_Sound();
        Assert.True(main.isPlaying);
        Assert.Equal("Main_BGM_Sound_Clip", main.clip.name);
        sound.Main_BGM_Scene_Sound();
        Assert.Equal("MainScene_BGM_Sound_Clip", main.clip.name);
        Assert.True(main.loop && main.isPlaying);

        AudioSource boss = Source(sound, "Boss_BGM");
        sound.Boss_BGM_Sound();
        Assert.Equal("Boss_BGM_Sound_Clip", boss.clip.name);
        Assert.True(boss.loop && boss.isPlaying);
        sound.Boss_BGM_Sound_Pause();
        Assert.False(boss.isPlaying);
        sound.Boss_BGM_Sound();
        Assert.True(boss.isPlaying);
        bool changing = true;
        // Starting from a silent boss track, up to 30 calls with a rate of 1 must finish the
        // cross-fade: the flag is cleared, boss volume reaches exactly 1, and the main track is
        // stopped.
        boss.volume = 0;
        for (int i = 0; i < 30 && changing; i++) sound.BGM_Change(main, boss, 1, ref changing);
        Assert.False(changing);
        Assert.Equal(1, boss.volume);
        Assert.False(main.isPlaying);

        sound.SoundMuteOn();
        AudioSource[] sources = sound.GetComponentsInChildren<AudioSource>();
        // The manager is expected to own 15 speakers, and muting must reach every one of them.
        Assert.Equal(15, sources.Length);
        Assert.All(sources, s => Assert.True(s.mute, s.name));
        // Playing effects while muted must not turn mute off on any speaker.
        sound.UI_ButtonSound();
        sound.Camera_CameraChangeSound();
        sound.Stage_ClearSound();
        Assert.All(sources, s => Assert.True(s.mute, s.name));
        sound.SoundMuteOff();
        Assert.All(sources, s => Assert.False(s.mute, s.name));

        SoundManager unassigned = Level.Sound();
        var shark = unassigned.shark;
        // Writing the changed shark group back leaves that group without a speaker, and muting and
        // unmuting must still reach later groups such as Boss.
        shark.Shark_Speaker = null;
        unassigned.shark = shark;
        unassigned.SoundMuteOn();
        Assert.True(Source(unassigned, "Boss").mute);
        unassigned.SoundMuteOff();
        Assert.False(Source(unassigned, "Boss").mute);
    }

    [Fact]
    public void BubbleSoundPlaysOnceEachTimeTheRabbitComesNear()
    {
        SoundManager sound = Level.Sound();
        var bubble = Level.Make<BubbleSoundPlay>("Bubble", Vector3.zero);
        bubble.Rabbit = Level.Make("Rabbit", new Vector3(0, 0, 5), null, "Rabbit").transform;
        bubble.BubbleSound = sound;
        AudioSource source = Source(sound, "Bubble");

        // At z 5 the rabbit is too far away, so nothing plays.
        Steps(3);
        Assert.Equal(0, source.playCount);
        // Staying at z 1.5 for five frames must play the sound only once, not once per frame.
        bubble.Rabbit.position = new Vector3(0, 0, 1.5f);
        Steps(5);
        Assert.Equal(1, source.playCount);
        Assert.Equal("Bubble_BubbleSound_Clip", source.clip.name);
        // Moving out to z 2.5 and back in to z 1 must play the sound a second time, so the
        // expected cutoff lies between 1.5 and 2.5.
        bubble.Rabbit.position = new Vector3(0, 0, 2.5f);
        Steps(1);
        bubble.Rabbit.position = new Vector3(0, 0, 1);
        Steps(1);
        Assert.Equal(2, source.playCount);
    }
}
