/*
 * Checks how the rabbit moves and reacts to hazards in a level built by the Level helpers, with
 * frames run by the Scene base. Each test first calls Play, which builds the floor, sound, rabbit
 * and stage, then steps until Game_UI.Input_Stop turns true, the frame the tests treat as the
 * start of play. Play fills the fields that Yaw, Playing, Sounding, Turn and AssertDead read, so
 * those helpers work only after Play, and again after NewScene only once Play has run. The
 * assertions read static state such as MMove.state, Move.rabitState and MMove.isRabbitInput, which
 * is why each test relies on the fresh scene the Scene constructor makes.
 */
using System;
using UnityEngine;
using Xunit;

public class RabbitTests : Scene
{
    /// <summary>
    /// Set by Play and read by the helpers below, so a test must call Play before using any of
    /// them.
    /// </summary>
    MMove model;
    Transform body;
    StageRabbitPos stage;
    AudioSource voice;

    /// <summary>A level with the rabbit at the origin on a floor, stepped until play is allowed.</summary>
    void Play(int floorEnd = 6, bool vibration = true)
    {
        // floorEnd sets how far the floor runs along x; HoleDropsTheRabbitUntilItLands passes 1,
        // so the rabbit runs off the end.
        Level.Floor(-1, floorEnd, -1, 3);
        SoundManager sound = Level.Sound();
        model = Level.Rabbit(sound, new Vector3(0, 0.5f, 0));
        body = model.rabbit.transform;
        stage = Level.Stage(sound, model, body.position, new Vector3(50, 0.5f, 50));
        voice = sound.rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
        // PracticeStage is static, so it is set here to stop a value left by an earlier test from
        // picking another stage.
        StageRabbitPos.PracticeStage = 1;
        // A stored Vibration of 1 turns vibration off, which AssertDead(0) checks as zero vibrate
        // calls.
        if (!vibration) PlayerPrefs.SetInt("Vibration", 1);
        // Input_Stop is cleared and then awaited; in these tests it turns true when the start
        // countdown ends and the rabbit accepts input.
        Game_UI.Input_Stop = false;
        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop));
    }

    /// <summary>
    /// Rounding before the remainder maps 359.6 to 360 and then to 0, so headings compare as whole
    /// degrees from 0 to 359.
    /// </summary>
    float Yaw() { return Mathf.Round(model.transform.eulerAngles.y) % 360; }

    bool Playing(string clip) { return model.GetComponent<Animation>().IsPlaying(clip); }

    /// <summary>
    /// The clip name is checked because one speaker plays the run, fall, teleport and death clips.
    /// </summary>
    bool Sounding(string clip) { return voice.isPlaying && voice.clip.name == clip; }

    [Fact]
    public void ArrowKeysTurnAndRunTheRabbit()
    {
        Play();
        // Moved 0.1 off its lane, so the later z check shows the run brings the rabbit back to
        // exactly 0.
        body.position = new Vector3(0, 0.5f, 0.1f);
        Input.SetKeyDown(KeyCode.RightArrow);
        // After 7 frames the heading is strictly between 90 and 180 and after the eighth it is
        // exactly 90, so this turn takes eight frames.
        Steps(7);
        Assert.True(Yaw() > 90 && Yaw() < 180);
        Steps(1);
        Assert.Equal(90, Yaw());
        Assert.Equal(MMove.moveState.move, MMove.state);
        Assert.Equal(Move.rabbitMoveState.right, Move.rabitState);
        Assert.True(Sounding("Rabbit_RunSound_Clip"));
        // Sixty frames of running in all bring the rabbit to about x 5, roughly one unit every
        // twelve frames.
        Steps(52);
        Assert.InRange(body.position.x, 4.8f, 5.1f);
        Assert.Equal(0, body.position.z);

        // Turning up keeps x at exactly 5 while z grows to about 2.4 in 30 frames.
        Input.SetKeyDown(KeyCode.UpArrow);
        Steps(30);
        Assert.Equal(0, Yaw());
        Assert.Equal(5, body.position.x);
        Assert.InRange(body.position.z, 2.3f, 2.5f);
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.exceptionCount);
    }

    [Fact]
    public void SwipeTurnsTheRabbitAndATapDoesNot()
    {
        Play();
        // Equal start and end points make a tap, which must leave the rabbit idle.
        Level.Swipe(new Vector3(100, 100, 0), new Vector3(100, 100, 0));
        Steps(1);
        Assert.Equal(MMove.moveState.none, MMove.state);
        Assert.Equal(MMove.touchState.none, MMove.touch);
        Assert.True(Playing("Rabbit_Idle01"));

        // A drag of 200 across and 20 up reads as right, and the state changes before any frame is
        // stepped.
        Level.Swipe(new Vector3(100, 100, 0), new Vector3(300, 120, 0));
        Assert.Equal(MMove.moveState.move, MMove.state);
        Assert.Equal(Move.rabbitMoveState.right, Move.rabitState);
        Steps(30);
        Assert.Equal(90, Yaw());
        Assert.True(body.position.x > 2);
        Level.Swipe(new Vector3(100, 100, 0), new Vector3(120, 300, 0));
        Assert.Equal(Move.rabbitMoveState.up, Move.rabitState);
    }

    /// <summary>
    /// Presses the key, runs 10 frames, then expects the heading and at least 0.5 units of travel
    /// along the way vector.
    /// </summary>
    void Turn(KeyCode key, float yaw, Vector3 way)
    {
        Vector3 from = body.position;
        Input.SetKeyDown(key);
        Steps(10);
        Assert.Equal(yaw, Yaw());
        Assert.True(Vector3.Dot(body.position - from, way) > 0.5f);
    }

    [Fact]
    public void EachTurnEndsOnItsHeadingAndKeysWaitForTheTurn()
    {
        Play();
        // Up is pressed three frames into the right turn; ten frames later the heading and state
        // are still right.
        Input.SetKeyDown(KeyCode.RightArrow);
        Steps(3);
        Input.SetKeyDown(KeyCode.UpArrow);
        Steps(7);
        Assert.Equal(90, Yaw());
        Assert.Equal(Move.rabbitMoveState.right, Move.rabitState);
        // Covers all four headings, including the reversals from right to left and from down to
        // up, each reached within ten frames.
        Turn(KeyCode.LeftArrow, 270, Vector3.left);
        Turn(KeyCode.UpArrow, 0, Vector3.forward);
        Turn(KeyCode.RightArrow, 90, Vector3.right);
        Turn(KeyCode.DownArrow, 180, Vector3.back);
        Turn(KeyCode.UpArrow, 0, Vector3.forward);
    }

    [Fact]
    public void WallAheadStopsTheRabbit()
    {
        Play();
        // The boxes behind and beside the rabbit must not stop it; only the one ahead at x 2 may.
        Level.Box("Wall", new Vector3(2, 0.5f, 0));
        Level.Box("Behind", new Vector3(-1, 0.5f, 0));
        Level.Box("Beside", new Vector3(0, 0.5f, 1));
        Input.SetKeyDown(KeyCode.RightArrow);
        Steps(2);
        // The rabbit stops one unit short of the wall at x 2, idle and silent, and it stays there.
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.none, 60));
        Assert.InRange(body.position.x, 1, 1.1f);
        Assert.True(Playing("Rabbit_Idle01"));
        Assert.False(voice.isPlaying);
        Steps(10);
        Assert.InRange(body.position.x, 1, 1.1f);
    }

    [Fact]
    public void HoleDropsTheRabbitUntilItLands()
    {
        Play(1);
        Rigidbody rb = body.GetComponent<Rigidbody>();
        Input.SetKeyDown(KeyCode.RightArrow);
        // Because the floor ends at x 1, the rabbit is still moving at x 1.6 and enters drop
        // within 5 more frames.
        Assert.True(Level.StepUntil(() => body.position.x > 1.6f, 60));
        Assert.Equal(MMove.moveState.move, MMove.state);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.drop, 5));
        Steps(1);
        Assert.False(rb.useGravity);
        Assert.False(MMove.isRabbitInput);
        Assert.True(Sounding("Rabbit_HoleFallSound_Clip"));
        Assert.True(Playing("Rabbit_Flounder"));
        // Drop lasts more than 38 frames; falldown then turns gravity back on with rotation
        // frozen.
        Steps(38);
        Assert.Equal(MMove.moveState.drop, MMove.state);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.falldown, 5));
        Assert.True(rb.useGravity);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, rb.constraints);

        // A floor placed under the falling rabbit brings it back to none within 3 frames of
        // landing.
        Level.Box("Floor", new Vector3(2, -3.5f, 0));
        body.position = new Vector3(2, -2.5f, 0);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.none, 3));
    }

    [Fact]
    public void TeleportZoneMovesTheRabbitAndTurnsItUp()
    {
        Play();
        GameObject zone = Level.Box("Zone", new Vector3(2.3f, 0.5f, 0), true, "TeleportZone");
        TeleportZone teleport = zone.AddComponent<TeleportZone>();
        teleport.Rabbit = body;
        teleport.TeleportPoint = Level.Make("TeleportPoint", new Vector3(0, 0.5f, 3)).transform;
        // The thorn is a rigidbody that sits in the zone for two frames and is then moved away,
        // and the rabbit still teleports afterwards.
        GameObject thorn = Level.Box("Thorn", zone.transform.position);
        thorn.AddComponent<Rigidbody>();
        Steps(2);
        thorn.transform.position = new Vector3(2.3f, 0.5f, -3);
        Input.SetKeyDown(KeyCode.RightArrow);
        Steps(1);
        Assert.Equal(MMove.moveState.move, MMove.state);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.teleport, 60));
        // The rabbit lands exactly on the point on the frame teleport starts, and it faces up one
        // frame later.
        Assert.Equal(new Vector3(0, 0.5f, 3), body.position);
        Steps(1);
        Assert.Equal(0, Yaw());
        Assert.False(MMove.isRabbitInput);
        Assert.True(Playing("Rabbit_Teleport"));
        Assert.True(Sounding("Rabbit_HoleOutSound_Clip"));
        // Teleport lasts longer than 70 frames, ends within 10 more, and leaves the rabbit where
        // it landed.
        Steps(70);
        Assert.Equal(MMove.moveState.teleport, MMove.state);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.none, 10));
        Assert.Equal(new Vector3(0, 0.5f, 3), body.position);
    }

    [Fact]
    public void EggStunsTheRabbitForItsDelay()
    {
        Play();
        // An egg trigger on the rabbit's spot stuns it within two frames and is destroyed; Unity's
        // == null reports a destroyed object as null.
        GameObject egg = Level.Box("Egg", body.position, true);
        egg.AddComponent<Egg_Scripts>();
        Steps(2);
        Assert.Equal(MMove.moveState.stun, MMove.state);
        Assert.False(MMove.isRabbitInput);
        Assert.True(Playing("Rabbit_Stun"));
        Assert.True(egg == null);
        // A key pressed during the stun does not move the rabbit; the stun lasts over 172 frames,
        // and input returns when it ends.
        Input.SetKeyDown(KeyCode.RightArrow);
        Steps(170);
        Assert.Equal(MMove.moveState.stun, MMove.state);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.none, 20));
        Assert.True(MMove.isRabbitInput);
        Input.SetKeyDown(KeyCode.RightArrow);
        Steps(1);
        Assert.Equal(MMove.moveState.move, MMove.state);

        GameObject ahead = Level.Box("Egg", body.position + new Vector3(1.6f, 0, 0), true);
        ahead.AddComponent<Egg_Scripts>();
        Assert.True(Level.StepUntil(() => ahead == null, 60));
        Steps(1);
        Assert.Equal(MMove.moveState.stun, MMove.state);
        Assert.False(MMove.isRabbitInput);
        Assert.True(Playing("Rabbit_Stun"));
    }

    /// <summary>
    /// Checks the death outcome: the animation, the sound, input blocked, the death popup and the
    /// expected number of vibrate calls.
    /// </summary>
    void AssertDead(int vibrations)
    {
        Assert.True(Playing("Rabbit_Die"));
        Assert.True(Sounding("Rabbit_DieSound_Clip"));
        Assert.False(Game_UI.Input_Stop);
        Assert.True(stage.Ui.UI_Die.activeSelf);
        Assert.Equal(vibrations, Handheld.vibrateCount);
    }

    [Fact]
    public void OctopusKillsTheRabbit()
    {
        Play();
        Steps(1);
        Level.Box("Octopus", body.position, true).AddComponent<Octopus_Trigger>();
        Steps(1);
        Assert.Equal(MMove.moveState.GameOver, MMove.state);
        AssertDead(1);
        // Five more frames change nothing: the death clip has played once and there is no second
        // vibration.
        Steps(5);
        AssertDead(1);
        Assert.Equal(1, voice.playCount);

        UnityEngine.SceneManagement.SceneManager.NewScene();
        Play();
        Level.Box("Octopus", body.position + new Vector3(1.6f, 0, 0), true).AddComponent<Octopus_Trigger>();
        Input.SetKeyDown(KeyCode.RightArrow);
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.GameOver, 60));
        AssertDead(1);
    }

    [Fact]
    public void ThronesTurtlesAndFallsKillWithoutVibrationWhenItIsOff()
    {
        // Holds the throne from the first pass, so its deactivation can be checked after the loop.
        GameObject throne = null;
        // Each kill runs in a fresh scene with vibration off: a throne, a turtle as a trigger and
        // as a solid box, and a fall to y -11.
        var kills = new Action[]
        {
            () => (throne = Level.Box("Throne", body.position)).AddComponent<Throne>(),
            () => Level.Box("Turtle", body.position, true).AddComponent<Turtle_RabbitTriggerCheck>(),
            () => Level.Box("Turtle", body.position).AddComponent<Turtle_RabbitTriggerCheck>(),
            () => body.position = new Vector3(0, -11, 0),
        };
        foreach (Action kill in kills)
        {
            UnityEngine.SceneManagement.SceneManager.NewScene();
            Play(6, false);
            Steps(1);
            kill();
            Steps(2);
            AssertDead(0);
        }
        Assert.False(throne.activeSelf);
    }
}
