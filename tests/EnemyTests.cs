/*
 * Drives the enemy behaviours frame by frame. Each test builds a small level out of boxes, a
 * rabbit body and the enemy's components, and wires the public fields by hand. It then steps the
 * scene and checks clips, agent speeds, sound clips, spawned clones and the rabbit's death state.
 * Timing is asserted in steps with a few frames of slack, and Speed treats a step as 1/60 s, so
 * most expected counts are seconds times 60. Frames, Speed and Strikes step the scene themselves,
 * so the counts they return add up along a test.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Scene
{
    /// <summary>
    /// Resets the shared MMove.state to none before building the rabbit, because tests assert on
    /// the death state and a death left from an earlier test would otherwise still read as death.
    /// </summary>
    static GameObject Bunny(Vector3 position)
    {
        MMove.state = MMove.moveState.none;
        return Level.Body(position);
    }

    /// <summary>
    /// Builds a box through Level.Box and stretches it to the given scale; boxes are triggers
    /// unless trigger is passed as false, as the floor and rock boxes do.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector3 scale, bool trigger = true)
    {
        GameObject g = Level.Box(name, position, trigger);
        g.transform.localScale = scale;
        return g;
    }

    /// <summary>
    /// Gives the object an Animation holding the named clips, so a test can ask which clip the
    /// enemy is playing.
    /// </summary>
    static Animation Clips(GameObject g, params string[] clips)
    {
        Animation a = g.AddComponent<Animation>();
        foreach (string clip in clips) a.AddClip(clip);
        return a;
    }

    static AudioSource Source(GameObject speaker) { return speaker.GetComponent<AudioSource>(); }

    /// <summary>
    /// Makes the trigger box whose UpPrison the boss and fall-back enemies get as their rabbit
    /// check; moving the rabbit onto its position is how those tests start the enemy. Its Prison
    /// object sits 5 units above the trigger, and maxValue is 10.
    /// </summary>
    static UpPrison Prison(Vector3 position)
    {
        UpPrison prison = Box("PrisonTrigger", position, Vector3.one).AddComponent<UpPrison>();
        prison.Prison = Level.Make("Prison", position + Vector3.up * 5);
        prison.maxValue = 10;
        return prison;
    }

    /// <summary>Frames stepped until the condition holds.</summary>
    static int Frames(System.Func<bool> condition)
    {
        int n = 0;
        // The condition is tested before each step, so a condition already true returns 0;
        // stepping stops at 3000, so a condition that never holds returns 3000 and fails the
        // InRange checks that use it.
        for (; !condition() && n < 3000; n++) SceneManager.Step();
        return n;
    }

    /// <summary>
    /// Measures movement over one step and multiplies by 60, giving units per second when a step is
    /// 1/60 s; moving 2 units per second covers about 0.033 units in a step and reads 2. Vertical
    /// movement counts too.
    /// </summary>
    static float Speed(Transform t)
    {
        Vector3 p = t.position;
        SceneManager.Step();
        return Vector3.Distance(p, t.position) * 60;
    }

    [Fact]
    public void TurtleIdlesChasesChargesLaysAnEggAndGoesHome()
    {
        SoundManager sound = Level.Sound();
        AudioSource voice = Source(sound.turtle.Turtle_Speaker);
        Level.Floor(-1, 14, 0, 0);
        // The rabbit starts at x = 20, outside the Area trigger, which is centred at x = 8 and 16
        // wide and so spans x = 0 to 16; the turtle stands at the area's left edge.
        GameObject rabbit = Bunny(new Vector3(20, 0.5f, 0));
        var area = Box("Area", new Vector3(8, 0.5f, 0), new Vector3(16, 2, 4)).AddComponent<Turtle_MoveCheck>();
        area.rabbit = rabbit;
        GameObject body = Level.Make("Turtle", new Vector3(0, 0.5f, 0));
        NavMeshAgent agent = body.AddComponent<NavMeshAgent>();
        agent.speed = 2;
        Animation anim = Clips(body, "Turtle_Idle", "Turtle_Run", "Turtle_Rush", "Turtle_RunReady", "Turtle_Dung");
        var turtle = body.AddComponent<TurtlePatton>();
        turtle.m_Turtle_MoveRealization = area;
        turtle.Target = rabbit.transform;
        turtle.Egg = SceneManager.CreatePrefab("Egg");
        turtle.EggPoint = Level.Make("EggPoint", new Vector3(0, 0.2f, 0), body.transform).transform;
        turtle.PattonDelay = 6;
        turtle.PosibleRush = turtle.PosibleCreateEgg = true;
        turtle.Turtle_Sound = sound;

        Steps(10);
        Assert.True(anim.IsPlaying("Turtle_Idle"));
        rabbit.transform.position = new Vector3(5, 0.5f, 0);
        // Moving the rabbit into the area starts the chase: 30 steps are half a second, and at
        // agent speed 2 the turtle covers 1 unit, hence x ≈ 1.
        Steps(30);
        Assert.True(anim.IsPlaying("Turtle_Run"));
        Assert.Equal(1, body.transform.position.x, 0.05);
        // t counts the frames from the start of the chase until the rush clip plays; at that
        // moment the turtle is within 2 units of the rabbit and the attack sound is set.
        int t = 30 + Frames(() => anim.IsPlaying("Turtle_Rush"));
        Assert.True(Vector3.Distance(body.transform.position, rabbit.transform.position) < 2);
        Assert.Equal("Turtle_AttackSound_Clip", voice.clip.name);
        // Moving the rabbit to x = 13 ends the contact; running resumes about 180 frames (3 s)
        // after the rush began.
        rabbit.transform.position = new Vector3(13, 0.5f, 0);
        Assert.InRange(Frames(() => anim.IsPlaying("Turtle_Run")), 179, 182);
        // RunReady comes about 360 frames (PattonDelay 6 s) after the chase started: t frames to
        // the rush, 180 of attack, then the rest of the wait. The agent stands still while it
        // winds up.
        Assert.InRange(t + 180 + Frames(() => anim.IsPlaying("Turtle_RunReady")), 358, 364);
        Assert.Equal(0, agent.speed);
        // After about 2 s of wind-up the agent speeds up to 6 and the rush sound is set. The rush
        // clip follows 1 s later with the attack sound, and the speed drops back to 2 after
        // another 2 s.
        Assert.InRange(Frames(() => agent.speed == 6), 118, 122);
        Assert.Equal("Turtle_RushSound_Clip", voice.clip.name);
        Assert.InRange(Frames(() => anim.IsPlaying("Turtle_Rush")), 58, 62);
        Assert.Equal("Turtle_AttackSound_Clip", voice.clip.name);
        Assert.InRange(Frames(() => agent.speed == 2), 118, 122);
        // Another 6 s later, PattonDelay again, the turtle stops and plays the dung clip with the
        // egg sound.
        Assert.InRange(Frames(() => anim.IsPlaying("Turtle_Dung")), 358, 364);
        Assert.Equal(0, agent.speed);
        Assert.Equal("Turtle_EggSound_Clip", voice.clip.name);
        // 62 steps later an egg clone lies at (13, 0, 0), on the rabbit's x. After it is
        // destroyed, 60 more steps bring no new one.
        Steps(62);
        GameObject egg = GameObject.Find("Egg(Clone)");
        Assert.Equal(new Vector3(13, 0, 0), egg.transform.position);
        Object.Destroy(egg);
        Steps(60);
        Assert.Null(GameObject.Find("Egg(Clone)"));

        // Moving the rabbit out of the area sends the turtle running on the very next step, and it
        // returns to idle only once back near its start at x ≤ 0.5.
        rabbit.transform.position = new Vector3(20, 0.5f, 0);
        Steps(1);
        Assert.True(anim.IsPlaying("Turtle_Run"));
        Frames(() => anim.IsPlaying("Turtle_Idle"));
        Assert.True(body.transform.position.x <= 0.5f);
        // The second round turns the rush off and lifts the egg point 5 units. The dung clip must
        // still come within 400 steps, and 130 steps after it no egg is found.
        turtle.PosibleRush = false;
        turtle.EggPoint.position += Vector3.up * 5;
        rabbit.transform.position = new Vector3(5, 0.5f, 0);
        Assert.True(Level.StepUntil(() => anim.IsPlaying("Turtle_Dung"), 400));
        Steps(130);
        Assert.Null(GameObject.Find("Egg(Clone)"));
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void TurtleBossShowsFallsLandsChargesAndKills()
    {
        // Practice stage 9 keeps the boss hidden: after one step its mesh is inactive and gravity
        // is off. Stage 10, with the rabbit inside the prison trigger, shows the mesh and turns
        // gravity on.
        StageRabbitPos.PracticeStage = 9;
        SaveDate.Static_Vibration = false;
        CameraShake.shake = 0;
        SoundManager sound = Level.Sound();
        Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(30, 1, 30), false);
        GameObject rabbit = Bunny(new Vector3(6, 0.5f, -10));
        UpPrison prison = Prison(new Vector3(6, 0.5f, 0));
        var area = Box("Area", new Vector3(3, 0.5f, 0), new Vector3(14, 2, 4)).AddComponent<Turtle_MoveCheck>();
        area.rabbit = rabbit;
        GameObject body = Box("TurtleBoss", new Vector3(0, 3, 0), Vector3.one);
        Rigidbody rigidbody = body.AddComponent<Rigidbody>();
        NavMeshAgent agent = body.AddComponent<NavMeshAgent>();
        agent.speed = 1;
        Animation anim = Clips(body, "Turtle_Idle", "Turtle_Run", "Turtle_Rush", "TurtleBoss_RunReady");
        var boss = body.AddComponent<Turtle_Boss>();
        boss.m_Turtle_MoveRealization = area;
        boss.Target = rabbit.transform;
        boss.m_CheckRabbit = prison;
        boss.TurtleMesh = Level.Make("Mesh", body.transform.position, body.transform);
        boss.PattonDelay = 2;
        boss.PosibleRush = true;
        boss.Turtle_Sound = sound;

        Steps(1);
        Assert.False(boss.TurtleMesh.activeSelf);
        Assert.False(rigidbody.useGravity);
        StageRabbitPos.PracticeStage = 10;
        rabbit.transform.position = prison.transform.position;
        Steps(1);
        Assert.True(boss.TurtleMesh.activeSelf);
        Assert.True(rigidbody.useGravity);
        // Moving the body down to y = 0.4 makes it land: on the next step the Rigidbody is gone,
        // the agent is enabled and the run clip plays.
        body.transform.position = new Vector3(0, 0.4f, 0);
        Steps(1);
        Assert.Null(body.GetComponent<Rigidbody>());
        Assert.True(agent.enabled);
        Assert.True(anim.IsPlaying("Turtle_Run"));
        // The 2 adds the two steps already taken since the boss appeared. RunReady comes about 120
        // frames (PattonDelay 2 s) after that, and the rush speed of 6 with its sound about 120
        // frames later.
        Assert.InRange(2 + Frames(() => anim.IsPlaying("TurtleBoss_RunReady")), 119, 124);
        Assert.InRange(Frames(() => agent.speed == 6), 118, 122);
        Assert.Equal("Turtle_RushSound_Clip", Source(sound.turtle.Turtle_Speaker).clip.name);
        // With the rabbit still at the prison it dies within 60 frames of the rush. Once it is
        // moved away, the boss returns to idle on the ground, between y = 0.4 and 0.5.
        Assert.True(Level.StepUntil(() => MMove.state == MMove.moveState.death, 60));
        rabbit.transform.position = new Vector3(6, 0.5f, -10);
        Assert.True(Level.StepUntil(() => anim.IsPlaying("Turtle_Idle"), 600));
        Assert.InRange(body.transform.position.y, 0.4f, 0.5f);

        // Animation events are sent straight to the body: CameraShakePlay sets the shake to 1 each
        // time but vibrates only once Static_Vibration is true, and FallDownSound sets the egg
        // clip.
        body.SendMessage("CameraShakePlay");
        Assert.Equal(1, CameraShake.shake);
        Assert.Equal(0, Handheld.vibrateCount);
        SaveDate.Static_Vibration = true;
        body.SendMessage("CameraShakePlay");
        Assert.Equal(1, Handheld.vibrateCount);
        body.SendMessage("FallDownSound");
        Assert.Equal("Turtle_EggSound_Clip", Source(sound.turtle.Turtle_Speaker).clip.name);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void SeahorseSwimsSpinsSwimsBackAndKillsOnContact()
    {
        SoundManager sound = Level.Sound();
        AudioSource turn = Source(sound.seahorse.Seahorse_Speaker);
        GameObject rabbit = Bunny(new Vector3(20, 0.5f, 0));
        var horse = Level.Make<SeaHorsePatton>("SeaHorse", new Vector3(0, 0.5f, 5));
        // The target lies 4 units along x from the start, at speed 2, so reaching it takes 2 s,
        // 120 frames.
        horse.targetTrans = Level.Make("Target", new Vector3(4, 0.5f, 5)).transform;
        horse.m_Speed = 2;
        GameObject model = Level.Make("Model", horse.transform.position, horse.transform);
        model.AddComponent<BoxCollider>();
        Clips(model, "Seahorse_Idle", "Seahorse_Attack");
        var look = horse.horse = model.AddComponent<SeaHorse_Animation>();
        look.horse = horse;
        look.Rabbit = rabbit.transform;
        look.Seahorse_Sound = sound;

        // After 60 steps (1 s) the seahorse is halfway, at x ≈ 2, and no turn sound has played.
        Steps(60);
        Assert.Equal(2, horse.transform.position.x, 0.05);
        Assert.Equal(0, turn.playCount);
        rabbit.transform.position = new Vector3(2, 0.5f, 0);
        // The 60 adds the first 60 steps, so state 2 comes at about 120 frames, matching the 2 s
        // to the target. About 54 frames later state 1 begins with the model turned to 180 degrees
        // and the turn sound played once; 60 more steps bring it back to x ≈ 2 with no second
        // sound.
        Assert.InRange(60 + Frames(() => horse.m_SeaHorseMoveState == 2), 118, 122);
        Assert.InRange(Frames(() => horse.m_SeaHorseMoveState == 1), 53, 55);
        Assert.Equal(180, model.transform.eulerAngles.y, 0.1);
        Assert.Equal(1, turn.playCount);
        Steps(60);
        Assert.Equal(2, horse.transform.position.x, 0.1);
        Assert.Equal(1, turn.playCount);

        // Putting the rabbit on the model kills it within a step; the state then reads 2 and the
        // model's yaw reads 190, 10 degrees past the earlier 180.
        rabbit.transform.position = model.transform.position;
        Steps(1);
        Assert.Equal(MMove.moveState.death, MMove.state);
        Assert.Equal(2, horse.m_SeaHorseMoveState);
        Assert.Equal(190, model.transform.eulerAngles.y, 0.1);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void OctopusIdlesThenAttacksWithSoundsOnlyNearTheRabbit()
    {
        SoundManager sound = Level.Sound();
        AudioSource voice = Source(sound.octopus.Octopus_Speaker);
        GameObject rabbit = Bunny(new Vector3(20, 0.5f, 0));
        GameObject body = Level.Make("Octopus", Vector3.zero);
        Animation anim = Clips(body, "Octopus_Idle", "Octopus_Attack");
        var octopus = body.AddComponent<Octopus_Patton>();
        octopus.Delay = 1;
        octopus.Rabbit = rabbit.transform;
        octopus.Octopus_Sound = sound;

        // With Delay 1 the octopus is still idle after 58 steps and attacking by 178.
        Steps(58);
        Assert.True(anim.IsPlaying("Octopus_Idle"));
        Steps(120);
        Assert.True(anim.IsPlaying("Octopus_Attack"));
        // Sound events do nothing while the rabbit is at x = 20. Once it is at x = 5, the up and
        // turn events each set and play their clip, two plays in all.
        body.SendMessage("Octopus_UpSoundPlay");
        Assert.Equal(0, voice.playCount);
        rabbit.transform.position = new Vector3(5, 0.5f, 0);
        Steps(1);
        body.SendMessage("Octopus_UpSoundPlay");
        Assert.Equal("Octopus_UpOutSound_Clip", voice.clip.name);
        body.SendMessage("Octopus_TurnSoundPlay");
        Assert.Equal("Octopus_TurnSound_Clip", voice.clip.name);
        Assert.Equal(2, voice.playCount);
    }

    [Fact]
    public void OctopusInkEveryFiveSecondsSlidesStainsAndCoversTheScreen()
    {
        // The ink cover starts fully transparent. The Rock box sits 1 unit left of the octopus at
        // the same height.
        Image cover = Level.Make<Image>("Ink_Cover", Vector3.zero, Level.Make("Canvas", Vector3.zero).transform);
        cover.color = new Color(0, 0, 0, 0);
        Level.Floor(-3, 1, 0, 0);
        Box("Rock", new Vector3(-1, 1.5f, 0), Vector3.one * 0.2f, false);
        GameObject ink = SceneManager.CreatePrefab("Ink");
        ink.AddComponent<BoxCollider>().isTrigger = true;
        ink.AddComponent<Rigidbody>();
        ink.AddComponent<Ink>().ink_Pollution = SceneManager.CreatePrefab("Stain");
        var octopus = Level.Make<Octopus_ink>("Octopus", new Vector3(0, 1.5f, 0));
        octopus.Ink = ink;

        // The first shot appears about 300 frames (5 s) after the start.
        Assert.InRange(Frames(() => GameObject.Find("Ink(Clone)") != null), 299, 303);
        Transform shot = GameObject.Find("Ink(Clone)").transform;
        // Ten steps in, the cover is still clear; 50 steps in, the shot is at the rock's x = -1
        // and the cover is fully opaque.
        Steps(10);
        Assert.Equal(0, cover.color.a);
        Steps(40);
        Assert.Equal(-1, shot.position.x, 0.03);
        Assert.Equal(1, cover.color.a);
        // The shot is destroyed about 100 frames after it appeared, leaving a stain at x = -2, y =
        // -0.3.
        Assert.InRange(50 + Frames(() => shot == null), 100, 103);
        Vector3 stain = GameObject.Find("Stain(Clone)").transform.position;
        Assert.Equal(-2, stain.x, 0.01);
        Assert.Equal(-0.3, stain.y, 0.001);
        // With the octopus moved far away, the next shot still appears about 200 frames after the
        // first was destroyed, about 300 after the first appeared, and is again gone about 100
        // frames later.
        octopus.transform.position = new Vector3(20, 1.5f, 0);
        Assert.InRange(Frames(() => GameObject.Find("Ink(Clone)") != null), 195, 201);
        shot = GameObject.Find("Ink(Clone)").transform;
        Assert.InRange(Frames(() => shot == null), 100, 103);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void OctopusBossAttackCycleThenDropsWhenTheDoorOpens()
    {
        SaveDate.Static_Vibration = true;
        CameraShake.shake = 0;
        SoundManager sound = Level.Sound();
        AudioSource stage = Source(sound.stage.Stage_Speaker), voice = Source(sound.dragon.Dragon_Speaker);
        // The rabbit starts 10 units away from the prison trigger at the origin, so 400 steps pass
        // with the boss idle.
        GameObject rabbit = Bunny(new Vector3(0, 0.5f, -10));
        GameObject body = Level.Make("OctopusBoss", new Vector3(0, 0, 10));
        Animation anim = Clips(body, "OctopusBoss_Idle", "OctopusBoss_Attack1", "OctopusBoss_Attack2", "OctopusBoss_Drop");
        var boss = body.AddComponent<Octopus_Boss>();
        boss.CheckRabbit = Prison(Vector3.zero);
        boss.Clear = Level.Make<OpenDoor>("Door", Vector3.zero);
        boss.Clear.m_DoorType = OpenDoor.DoorType.MoveUp;
        boss.OctopusSound = sound;

        Steps(400);
        Assert.True(anim.IsPlaying("OctopusBoss_Idle"));
        rabbit.transform.position = Vector3.zero;
        Steps(1);
        // Once the rabbit is in the trigger, the clips follow this fixed order, with lengths in
        // frames: Attack1 6 s, Idle 5.5 s, Attack2 7 s. The 1 counts the step on which each clip
        // began, before Frames waits for it to stop.
        foreach (var (clip, frames) in new[] { ("Attack1", 360), ("Idle", 330), ("Attack1", 360), ("Idle", 330), ("Attack2", 420), ("Idle", 330), ("Attack1", 360), ("Idle", 330), ("Attack2", 420) })
        {
            Assert.True(anim.IsPlaying("OctopusBoss_" + clip));
            Assert.InRange(1 + Frames(() => !anim.IsPlaying("OctopusBoss_" + clip)), frames - 2, frames + 2);
        }

        // Each event is sent once: the little earthquake sets the shake to 0.3, the stage speaker
        // ends on the failed clip and the dragon speaker on its attack clip. The full earthquake
        // then shakes at 1 and vibrates once.
        string[] events = { "AttackSoundPlay", "Attack2SoundPlay", "VoiceSoundPlay", "OctopuslittleEarthQuake" };
        foreach (string e in events) body.SendMessage(e);
        Assert.Equal(0.3f, CameraShake.shake);
        Assert.Equal("Stage_FailedSound_Clip", stage.clip.name);
        Assert.Equal("Dragon_AttackSound_Clip", voice.clip.name);
        body.SendMessage("OctopusEarthQuake");
        Assert.Equal(1, CameraShake.shake);
        Assert.Equal(1, Handheld.vibrateCount);

        // Opening the door switches the boss to the drop clip. From then on the same events change
        // nothing: the shake stays 0, play counts stay at 2 and 1, and no vibration is added. The
        // body is destroyed about 186 frames after the drop began.
        boss.Clear.Open = true;
        CameraShake.shake = 0;
        Steps(1);
        Assert.True(anim.IsPlaying("OctopusBoss_Drop"));
        foreach (string e in events) body.SendMessage(e);
        body.SendMessage("OctopusEarthQuake");
        Assert.Equal(0, CameraShake.shake);
        Assert.Equal(2, stage.playCount);
        Assert.Equal(1, voice.playCount);
        Assert.Equal(1, Handheld.vibrateCount);
        Assert.InRange(1 + Frames(() => body == null), 185, 188);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void PufferFiresSixThornsThatKillAndVanish()
    {
        SoundManager sound = Level.Sound();
        AudioSource thorn = Source(sound.puffer.Puffer_Speaker);
        // The rabbit stands at x = 2, on the line of the 90-degree thorn.
        GameObject rabbit = Bunny(new Vector3(2, 0, 0));
        GameObject prefab = SceneManager.CreatePrefab("Thorn");
        prefab.transform.localScale = Vector3.one * 0.2f;
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<Throne>();
        GameObject body = Level.Make("Puffer", Vector3.zero);
        Animation anim = Clips(body, "Puffer_Idle", "Puffer_Attack");
        var puffer = body.AddComponent<BlowFish_FireThornePatton>();
        puffer.ThronePrefab = prefab;
        puffer.fireSpeed = 0.1f;
        puffer.fireDelay = 4;
        puffer.Rabbit = rabbit.transform;
        puffer.PufferSound = sound;

        // With fireDelay 4 the puffer idles for about 240 frames and is attacking by 245; the
        // thorn sound plays about 330 frames from the start.
        Steps(235);
        Assert.True(anim.IsPlaying("Puffer_Idle"));
        Steps(10);
        Assert.True(anim.IsPlaying("Puffer_Attack"));
        Assert.InRange(245 + Frames(() => thorn.playCount == 1), 329, 332);
        // The thorns are read from the private Throne array by reflection, index i matching
        // angles[i] below.
        var thorns = (GameObject[])typeof(BlowFish_FireThornePatton).GetField("Throne", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(puffer);
        Steps(10);
        // Ten steps later each thorn is 1 unit from the puffer in the x-z plane at its angle, x =
        // sin and z = cos; at 90 degrees that is (1, 0, 0), facing the rabbit.
        float[] angles = { 45, 90, 135, 225, 270, 315 };
        for (int i = 0; i < 6; i++)
        {
            double a = angles[i] * System.Math.PI / 180;
            Assert.True(Vector3.Distance(new Vector3((float)System.Math.Sin(a), 0, (float)System.Math.Cos(a)), thorns[i].transform.position) < 0.01f);
        }
        // Five steps on, the rabbit is dead and that 90-degree thorn is inactive.
        Steps(5);
        Assert.Equal(MMove.moveState.death, MMove.state);
        Assert.False(thorns[1].activeSelf);
        rabbit.transform.position = new Vector3(20, 0, 0);
        // The 15 adds the steps since the sound: all thorns are destroyed about 31 frames after
        // it. A new volley appears about 300 frames later, with the rabbit moved away and no
        // second sound.
        Assert.InRange(15 + Frames(() => thorns[0] == null), 30, 32);
        Assert.All(thorns, g => Assert.True(g == null));
        Assert.InRange(Frames(() => thorns[0] != null), 295, 302);
        Assert.Equal(1, thorn.playCount);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void GrowingPufferGrowsWaitsShrinksAndRepeats()
    {
        // With MaxValue 0.5, after 10 steps the scale is already between 1.5 (1 plus MaxValue) and
        // 1.65. It then holds exactly for 170 steps, shrinks back to about 1 over the next 30, and
        // 200 steps later is at the same size again.
        var puffer = Level.Make<BlowFish_Increasepatton>("Puffer", Vector3.zero);
        puffer.MaxValue = 0.5f;
        Steps(10);
        float big = puffer.transform.localScale.x;
        Assert.InRange(big, 1.5f, 1.65f);
        Steps(170);
        Assert.Equal(big, puffer.transform.localScale.x);
        Steps(30);
        Assert.InRange(puffer.transform.localScale.x, 0.85f, 1.01f);
        Steps(200);
        Assert.Equal(big, puffer.transform.localScale.x, 0.01);
    }

    [Fact]
    public void FallBackPufferGrowsAndKillsUnlessTheRabbitIsSafe()
    {
        GameObject rabbit = Bunny(new Vector3(0, 0.5f, -10));
        UpPrison prison = Prison(new Vector3(0, 0.5f, 0));
        var puffer = Level.Make<Puffer_Increase>("Puffer", new Vector3(10, 0, 0));
        puffer.MaxValue = 2;
        puffer.AddValue = 3;
        puffer.m_ChceckRabbit = prison;
        var safe = Box("Safe", new Vector3(0, 0.5f, 10), Vector3.one).AddComponent<IncreasePufferDeath>();
        safe.checkTime = puffer;
        safe.startTime = prison;

        // The puffer stays at scale 1 while the rabbit is outside the prison. Once the rabbit is
        // inside, it grows to 2.5 within 60 steps, and to 3 (1 plus MaxValue) by about 120 frames,
        // when the rabbit dies.
        Steps(30);
        Assert.Equal(1, puffer.transform.localScale.x);
        rabbit.transform.position = prison.transform.position;
        Steps(60);
        Assert.Equal(2.5, puffer.transform.localScale.x, 0.03);
        Assert.InRange(60 + Frames(() => MMove.state == MMove.moveState.death), 119, 122);
        Assert.InRange(puffer.transform.localScale.x, 3, 3.03f);
        MMove.state = MMove.moveState.none;
        // Standing on the Safe trigger, the rabbit is not killed over two steps.
        rabbit.transform.position = safe.transform.position;
        Steps(2);
        Assert.Equal(MMove.moveState.none, MMove.state);
    }

    [Fact]
    public void SharkLoopsItsWaypointsSprintingAndLeaping()
    {
        var shark = Level.Make<SharkPatton>("Shark", Vector3.zero);
        Animation anim = Clips(shark.gameObject, "Shark_Move1", "Shark_Move2", "Shark_Attack");
        shark.gameObject.AddComponent<SharkAnim>().m_SharkPatton = shark;
        // Ten waypoints: x = 0 going out along z to 14, then x = 4 coming back to z = 0, the last
        // one near the start.
        float[] x = { 0, 0, 0, 0, 0, 4, 4, 4, 4, 4 }, z = { 2, 6, 8, 12, 14, 14, 10, 8, 4, 0 };
        shark.Target = new Transform[10];
        for (int i = 0; i < 10; i++) shark.Target[i] = Level.Make("Waypoint", new Vector3(x[i], 0, z[i])).transform;
        shark.speed = 2;

        // At the start the shark cruises at speed 2 with Move2.
        Assert.Equal(2, Speed(shark.transform), 0.01);
        Assert.True(anim.IsPlaying("Shark_Move2"));
        // Legs starting at targets 1 and 6 repeat one pattern. The shark sprints at 4 with Move1,
        // and 47 steps after target leg + 2 becomes current it is leaping with the attack clip at
        // y ≈ 2. When leg + 3 becomes current, it has reached waypoint leg + 2 within 0.15 and is
        // back to speed 2 and Move2.
        foreach (int leg in new[] { 1, 6 })
        {
            Level.StepUntil(() => shark.targetNum == leg);
            Assert.Equal(4, Speed(shark.transform), 0.01);
            Assert.True(anim.IsPlaying("Shark_Move1"));
            Level.StepUntil(() => shark.targetNum == leg + 2);
            Steps(47);
            Assert.True(anim.IsPlaying("Shark_Attack"));
            Assert.Equal(2, shark.transform.position.y, 0.1);
            Level.StepUntil(() => shark.targetNum == leg + 3);
            Assert.True(Vector3.Distance(shark.Target[leg + 2].position, shark.transform.position) < 0.15f);
            Assert.Equal(2, Speed(shark.transform), 0.01);
            Assert.True(anim.IsPlaying("Shark_Move2"));
        }
        // targetNum wraps back to 1, so the route loops.
        Assert.True(Level.StepUntil(() => shark.targetNum == 1));
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    /// <summary>Frames between the lightning strikes that appear while stepping, the first counted from the start.</summary>
    static List<int> Strikes(int frames)
    {
        var gaps = new List<int>();
        GameObject last = null;
        for (int i = 1, before = 0; i <= frames; i++)
        {
            SceneManager.Step();
            GameObject g = GameObject.Find("Lightning(Clone)");
            // The found object is compared with the one from the previous step, so a strike
            // lasting several steps is counted once; before holds the step of the last strike, so
            // each entry is the gap since it.
            if (g != null && g != last) { gaps.Add(i - before); before = i; }
            last = g;
        }
        return gaps;
    }

    /// <summary>
    /// Demands as many strikes as expected, each gap within 3 frames of its expected value.
    /// </summary>
    static void Near(int[] expected, List<int> got)
    {
        Assert.Equal(expected.Length, got.Count);
        for (int i = 0; i < expected.Length; i++) Assert.InRange(got[i], expected[i] - 3, expected[i] + 3);
    }

    [Fact]
    public void DragonStrikesInTurnsOnceFallBackTimeBegins()
    {
        SoundManager sound = Level.Sound();
        GameObject rabbit = Bunny(new Vector3(-10, 0.5f, 0));
        UpPrison prison = Prison(new Vector3(10, 0.5f, 0));
        // The marker prefab starts at zero scale in x and y. The lightning prefab holds the Bolt
        // box, whose RockMove points back at the prefab, and an Explosion child.
        GameObject marker = SceneManager.CreatePrefab("Marker");
        marker.transform.localScale = new Vector3(0, 0, 1);
        marker.AddComponent<SpriteRenderer>();
        marker.AddComponent<ShowEnergyboltPoint>();
        GameObject lightning = SceneManager.CreatePrefab("Lightning");
        GameObject bolt = Box("Bolt", Vector3.zero, Vector3.one);
        bolt.transform.parent = lightning.transform;
        bolt.AddComponent<SpriteRenderer>();
        bolt.AddComponent<RockMove>().ThunderObject = lightning;
        GameObject blast = Level.Make("Explosion", Vector3.zero, lightning.transform);
        blast.AddComponent<SpriteRenderer>();
        blast.AddComponent<ExplosionEffect>();
        GameObject body = Level.Make("Dragon", new Vector3(0, 5, 5));
        Animation anim = Clips(body, "Dragon_Idle01", "Dragon_Idle02", "Dragon_Attack");
        var dragon = body.AddComponent<Dragon>();
        var patton = Level.Make<DragonPatton>("Strike", new Vector3(0, 0.5f, 0));
        dragon.patton = patton;
        dragon.checkRabbit = patton.checkRabbit = prison;
        dragon.DragonSound = sound;
        patton.lightning = lightning;
        patton.ShowAttackPoint = marker;
        // noneTime and HighPattonTime set the delays in the strike patterns; the difficulty arrays
        // turn both patterns on except the first crazy one.
        patton.noneTime = 2;
        patton.HighPattonTime = 0.5f;
        patton.EasyPatton = patton.NormalPatton = patton.HardPatton = new[] { true, true };
        patton.CrazyPatton = new[] { false, true };

        // The dragon switches to Idle02 about 120 frames in and back to Idle01 on the next step.
        // No marker appears in 200 steps while the rabbit is outside the prison.
        Assert.InRange(Frames(() => anim.IsPlaying("Dragon_Idle02")), 119, 122);
        Steps(1);
        Assert.True(anim.IsPlaying("Dragon_Idle01"));
        Steps(200);
        Assert.Null(GameObject.Find("Marker(Clone)"));
        rabbit.transform.position = prison.transform.position;
        // Each strike's bolt comes 1 s after its marker; pattern 1 strikes 0.7 s in, pattern 2 0.7 s after noneTime.
        Near(new[] { 102, 162 }, Strikes(320));
        Assert.True(anim.IsPlaying("Dragon_Attack"));
        // With the rabbit on the strike point, a marker appears about 45 frames later; it grows to
        // about 0.18 scale in 9 steps and fades to alpha 0.9 by 19.
        rabbit.transform.position = patton.transform.position;
        Assert.InRange(Frames(() => GameObject.Find("Marker(Clone)") != null), 42, 49);
        Transform mark = GameObject.Find("Marker(Clone)").transform;
        Steps(9);
        Assert.InRange(mark.localScale.x, 0.17f, 0.19f);
        Steps(10);
        Assert.Equal(0.9, mark.GetComponent<SpriteRenderer>().color.a, 0.02);
        // n counts frames from the marker: the 19 steps already taken plus the wait. The bolt
        // comes about 60 frames (1 s) after the marker and kills the rabbit within a step; the
        // explosion is gone at about 70, the strike at about 78 and the marker at about 99.
        int n = 19 + Frames(() => GameObject.Find("Lightning(Clone)") != null);
        Assert.InRange(n, 58, 62);
        GameObject strike = GameObject.Find("Lightning(Clone)");
        Transform explosion = strike.transform.FindChild("Explosion");
        Steps(1);
        Assert.Equal(MMove.moveState.death, MMove.state);
        Assert.InRange(n += 1 + Frames(() => explosion == null), 68, 72);
        Assert.InRange(n += Frames(() => strike == null), 76, 81);
        Assert.InRange(n += Frames(() => mark == null), 97, 101);
        body.SendMessage("DragonAttackSoundPlay");
        Assert.Equal("Dragon_AttackSound_Clip", Source(sound.dragon.Dragon_Speaker).clip.name);

        // The first gap is dropped because it counts from the call, not from a strike; with
        // PattonNum 1 the next two strikes are about 103 frames apart.
        DragonPatton.PattonNum = 1;
        Near(new[] { 103, 103 }, Strikes(330).GetRange(1, 2));
        DragonPatton.PattonNum = 2;
        // Hard: a strike and another HighPattonTime later; crazy: only the later one. The delay is noneTime again.
        Near(new[] { 30, 163, 133, 30 }, Strikes(450).GetRange(1, 4));
        Assert.Equal(0, SceneManager.exceptionCount);
    }
}
