/*
 * Exercises the game's puzzle components in a simulated scene. Each test builds objects with the
 * Level helpers, attaches a component and wires its fields by hand. It places a body near or on
 * top of a box, advances frames with Steps, and asserts positions, shared materials, active flags
 * and the names of the clips the sound manager's speakers hold. The frame counts in the assertions
 * are worked from per-frame movement. For example, a 0.05 rise per frame means 20 frames to cover
 * one unit, so waiting 30 frames leaves margin for the movement to clamp. Static component fields
 * such as PattonNum are set before use because they keep their values between tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PuzzleTests : Scene
{
    /// <summary>
    /// One instance of each material is shared by every test, because colour checks use Assert.Same
    /// and so rely on reference identity, not equal names.
    /// </summary>
    static readonly Material Normal = new Material { name = "Normal" }, Push = new Material { name = "Push" }, Complete = new Material { name = "Complete" };

    /// <summary>
    /// Looks up a speaker child by name under the sound manager, so later checks can read which
    /// clip it last held and how often it played.
    /// </summary>
    static AudioSource Speaker(SoundManager s, string name) { return s.transform.FindChild(name).GetComponent<AudioSource>(); }

    /// <summary>
    /// Reads sharedMaterial rather than material so the comparison sees the very instance the
    /// component assigned.
    /// </summary>
    static Material Colour(GameObject g) { return g.GetComponent<MeshRenderer>().sharedMaterial; }

    /// <summary>
    /// Adds a MeshRenderer so colour-switching components have a renderer whose material they can
    /// set.
    /// </summary>
    static GameObject Coloured(Vector3 p)
    {
        GameObject g = Level.Make("Colour", p);
        g.AddComponent<MeshRenderer>();
        return g;
    }

    /// <summary>
    /// Compares vectors within 0.001 world units, which absorbs float error from rotations, and
    /// puts both values in the failure message.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " != " + actual); }

    /// <summary>
    /// Half a unit above a component's position, which is where a body standing on that box is
    /// placed.
    /// </summary>
    static Vector3 On(Component c) { return c.transform.position + new Vector3(0, 0.5f, 0); }

    [Fact]
    public void PressurePlateRaisesThenLowersItsBlock()
    {
        // The third argument makes the plate a trigger box, so the body's entry is detected
        // without a physical collision.
        var plate = Level.Box("Plate", Vector3.zero, true).AddComponent<BlockStepOn>();
        plate.UpAndDwonChoose = true;
        plate.WhatBlock = Level.Make("Wall", new Vector3(3, -1, 0));
        plate.WhatBlock_Child = Level.Make("WallTop", new Vector3(3, -1, 0), plate.WhatBlock.transform);
        plate.AnimBlock = Level.Make("PlateTop", new Vector3(0, -0.05f, 0));
        plate.UpDwonHeight = 1;
        plate.UpDwonSpeed = 3;
        Transform wall = plate.WhatBlock.transform, top = plate.AnimBlock.transform;
        GameObject rabbit = Level.Body(On(plate));
        // After one frame the wall moves from -1 to -0.95, a rise of 0.05 per frame. At that rate
        // it needs 20 frames to reach height 0.
        Steps(1);
        Assert.Equal(-0.95f, wall.position.y, 0.0001f);
        Steps(30);
        Assert.Equal(0f, wall.position.y);
        // While the body stands on it, the plate top is expected pressed from -0.05 down to about
        // -0.17.
        Assert.Equal(-0.17f, top.position.y, 0.011f);
        rabbit.transform.position = new Vector3(-3, 0.5f, 0);
        Steps(30);
        // Leaving the plate lets the top come back up to its rest height of -0.05.
        Assert.Equal(-0.05f, top.position.y, 0.011f);
        rabbit.transform.position = On(plate);
        Steps(30);
        // Stepping on the plate a second time sends the wall back down to -1, so each press
        // toggles the block.
        Assert.Equal(-1f, wall.position.y);
    }

    static BlockStepOnOrderRandom OrderButtons(SoundManager sound, out BlockStepOnOrder order)
    {
        order = Level.Make<BlockStepOnOrder>("Order", Vector3.zero);
        order.sound = sound;
        order.UpDwonSpeed = 6;
        // Builds 15 walls from one offset table. The first three sit at y -2, below ground, as the
        // boxes to raise. The next three (x 3, 3, 2) are the left sliders and three more (x -3,
        // -3, -2) the right sliders. The last six, at the origin, are the prison pieces assigned
        // below by index.
        GameObject[] w = new[] { -2, -2, -2, 3, 3, 2, -3, -3, -2, 0, 0, 0, 0, 0, 0 }.Select((x, i) => Level.Make("Wall", i < 3 ? new Vector3(0, x, 9) : new Vector3(x, 0, 9))).ToArray();
        order.MoveBox_1 = w[0]; order.MoveBox_2 = w[1]; order.MoveBox_3 = w[2];
        order.MoveBox_4_Left = w.Skip(3).Take(3).ToArray();
        order.MoveBox_4_Right = w.Skip(6).Take(3).ToArray();
        order.outside_Prison = w[9]; order.inside_Center_Prison = w[10]; order.inside_Right_Prison = w[11];
        order.inside_Left_Prison = w[12]; order.inside_Up_Prison = w[13]; order.inside_Down_Prison = w[14];
        var random = Level.Make<BlockStepOnOrderRandom>("Random", Vector3.zero);
        // Four buttons two units apart on x. Each has a top to animate and a coloured part
        // carrying the three shared materials.
        random.Block = Enumerable.Range(0, 4).Select(i =>
        {
            var b = Level.Box("Button", new Vector3(2 * i, 0, 0), true).AddComponent<BlockStepOnOrderPartner>();
            b.sound = sound;
            b.ButtonAnim = Level.Make("Top", b.transform.position);
            b.ButtonColor = Coloured(b.transform.position);
            var c = b.ButtonColor.AddComponent<BlockStepOnOrderColor>();
            c.Normal_Color = Normal; c.Push_Color = Push; c.Complete_Color = Complete;
            return b;
        }).ToArray();
        return random;
    }

    /// <summary>
    /// The button order is assigned at random, so the n-th button is found by its order number, not
    /// by array index.
    /// </summary>
    static Vector3 OnOrder(BlockStepOnOrderRandom r, int n) { return On(r.Block.First(b => b.m_OrderOfNumber == n)); }

    [Fact]
    public void ButtonsInOrderRaiseTheWallsInTurnThenComplete()
    {
        SoundManager sound = Level.Sound();
        var random = OrderButtons(sound, out BlockStepOnOrder order);
        GameObject rabbit = Level.Body(new Vector3(0, 0.5f, -3));
        AudioSource walls = Speaker(sound, "Door_Wall_Speaker"), button = Speaker(sound, "Button_Speaker");
        GameObject[] boxes = { order.MoveBox_1, order.MoveBox_2, order.MoveBox_3 };
        // Nudges one slider on each side off its start, so the next check shows the sliders are
        // put back to 3 and -3 within three frames.
        order.MoveBox_4_Left[1].transform.position = new Vector3(2.9f, 0, 9);
        order.MoveBox_4_Right[1].transform.position = new Vector3(-2.9f, 0, 9);
        Steps(3);
        Assert.Equal(3f, order.MoveBox_4_Left[1].transform.position.x);
        Assert.Equal(-3f, order.MoveBox_4_Right[1].transform.position.x);
        // Each correct press should raise box n-1 to 0 and play the wall-up clip, while box n
        // stays at -2. The fourth press plays the slide clip instead, and there is no fifth box to
        // check, hence the break.
        for (int n = 1; n <= 4; n++)
        {
            rabbit.transform.position = OnOrder(random, n);
            Steps(30);
            Assert.Equal(n < 4 ? "Wall_WallUpSound_Clip" : "Wall_WallSlideSound_Clip", walls.clip.name);
            if (n == 4) break;
            Assert.Equal(0f, boxes[n - 1].transform.position.y);
            if (n < 3) Assert.Equal(-2f, boxes[n].transform.position.y);
            Assert.Same(Push, Colour(random.Block.First(b => b.m_OrderOfNumber == n).ButtonColor));
        }
        // After the fourth press, the left slider that started at x 3 is expected at 1 and the
        // right one that started at -2 at 0.
        Assert.Equal(1f, order.MoveBox_4_Left[0].transform.position.x);
        Assert.Equal(0f, order.MoveBox_4_Right[2].transform.position.x);
        Assert.All(random.Block, b => Assert.Same(Complete, Colour(b.ButtonColor)));
        Assert.Equal("Button_ComeUpSound_Clip", button.clip.name);
        // The play count must not grow over 30 more frames, so the come-up sound plays once and
        // does not repeat while the body stays on the last button.
        int plays = button.playCount;
        Steps(30);
        Assert.Equal(plays, button.playCount);
        // Re-running Start 200 times checks that every random assignment is a permutation of 1 to
        // 4, with no repeats or gaps.
        for (int i = 0; i < 200; i++)
        {
            random.gameObject.SendMessage("Start");
            Assert.Equal(new[] { 1, 2, 3, 4 }, random.Block.Select(b => b.m_OrderOfNumber).OrderBy(n => n));
        }
    }

    [Fact]
    public void WrongButtonStartsOverAndLowersPrisonBarsWhileTurtlesWait()
    {
        SoundManager sound = Level.Sound();
        var random = OrderButtons(sound, out BlockStepOnOrder order);
        // The turtle is given a far destination, so any movement along z shows whether it is held
        // still during the failures.
        var turtle = Level.Make<NavMeshAgent>("Turtle", new Vector3(0, 0, 20));
        turtle.gameObject.AddComponent<Turtle_MoveControl>();
        turtle.destination = new Vector3(0, 0, 30);
        GameObject rabbit = Level.Body(new Vector3(0, 0.5f, -3));
        Steps(1);
        rabbit.transform.position = OnOrder(random, 1);
        Steps(30);
        // n % 2 + 2 alternates buttons 3, 2, 3, 2, 3, 2. After the correct first press, each of
        // these is out of order, so wrong_Number must count 1 through 6.
        for (int n = 1; n <= 6; n++)
        {
            rabbit.transform.position = OnOrder(random, n % 2 + 2);
            Steps(1);
            Assert.Equal(n, BlockStepOnOrder.wrong_Number);
            Assert.Equal("Button_FailSound_Clip", Speaker(sound, "Button_Speaker").clip.name);
            Steps(29);
            // Each failure sends the first box back down to -2, restarting the sequence.
            Assert.Equal(-2f, order.MoveBox_1.transform.position.y);
            Assert.InRange(order.inside_Right_Prison.transform.position.y, -0.81f, -0.69f);
            // The left prison piece is expected at height 0 only after the first failure and
            // elsewhere on later ones.
            Assert.Equal(n == 1, order.inside_Left_Prison.transform.position.y == 0);
        }
        // Six failures later the turtle must still be at z 20. Once its speed is set to 6, a
        // single frame moves it 0.1.
        Assert.Equal(20f, turtle.transform.position.z);
        turtle.speed = 6;
        Steps(1);
        Assert.Equal(20.1f, turtle.transform.position.z, 0.0001f);
    }

    /// <summary>
    /// Builds a manager whose Button array keeps the order of the given points, together with a key
    /// block at each point. The door and every key share the one sound manager.
    /// </summary>
    static KeyBlock[] Switches(SoundManager sound, OpenDoor door, params Vector3[] at)
    {
        var manager = Level.Make<KeyBlockManager>("Switches", Vector3.zero);
        manager.sound = sound;
        manager.Door = door.gameObject;
        door.sound = sound;
        KeyBlock[] keys = at.Select(p =>
        {
            var k = Level.Box("Switch", p, true).AddComponent<KeyBlock>();
            k.Button = Level.Make("Top", p);
            k.ColorButton = Coloured(p);
            k.Normal_Color = Normal; k.Push_Color = Push; k.Complete_Color = Complete;
            k.sound = sound;
            return k;
        }).ToArray();
        manager.Button = keys.Select(k => k.gameObject).ToArray();
        return keys;
    }

    [Fact]
    public void SwitchesSteppedInArrayOrderOpenTheSlideDoor()
    {
        SoundManager sound = Level.Sound();
        var door = Level.Make<OpenDoor>("Door", Vector3.zero);
        door.Left_Door = Level.Make("Left", Vector3.zero);
        door.Right_Door = Level.Make("Right", Vector3.zero);
        KeyBlock[] keys = Switches(sound, door, new Vector3(0, 0, -5), new Vector3(3, 0, -5));
        // Starts the body on the second switch, which is out of array order.
        GameObject rabbit = Level.Body(On(keys[1]));
        AudioSource button = Speaker(sound, "Button_Speaker"), walls = Speaker(sound, "Door_Wall_Speaker");
        Steps(30);
        Assert.Same(Push, Colour(keys[1].ColorButton));
        Assert.Equal("Button_PushSound_Clip", button.clip.name);
        // Pressing out of order shows the push colour and sound but must leave the door shut.
        Assert.False(door.Open);
        rabbit.transform.position = On(keys[0]);
        Assert.True(Level.StepUntil(() => door.Open, 5));
        Assert.All(keys, k => Assert.Same(Complete, Colour(k.ColorButton)));
        Assert.Equal("Button_ComeUpSound_Clip", button.clip.name);
        Steps(1);
        // The halves open by 0.03 per frame in opposite x directions. They reach ±0.45 after about
        // 15 frames and are expected to stay there, with the slide clip played exactly once.
        Assert.Equal(0.03f, door.Left_Door.transform.position.x, 0.0001f);
        Assert.Equal(-0.03f, door.Right_Door.transform.position.x, 0.0001f);
        Steps(30);
        Assert.Equal(0.45f, door.Left_Door.transform.position.x, 0.031f);
        Assert.Equal(-0.45f, door.Right_Door.transform.position.x, 0.031f);
        Assert.Equal("Door_SlideSound_Clip", walls.clip.name);
        Assert.Equal(1, walls.playCount);
    }

    [Fact]
    public void DominoAndMovingDoorsOpen()
    {
        SoundManager sound = Level.Sound();
        // Builds one door of each type with its own switch at the origin, so the single body below
        // presses all three. DoorMoveValue is +1 only for the upward door.
        OpenDoor[] doors = new[] { OpenDoor.DoorType.Domino, OpenDoor.DoorType.MoveUp, OpenDoor.DoorType.MoveDown }.Select(t =>
        {
            var d = Level.Make<OpenDoor>("Door", Vector3.zero);
            d.m_DoorType = t;
            d.DoorMoveValue = t == OpenDoor.DoorType.MoveUp ? 1 : -1;
            d.DominoBlocks = new[] { Level.Make("A", Vector3.zero).transform, Level.Make("B", Vector3.zero).transform };
            Switches(sound, d, Vector3.zero);
            return d;
        }).ToArray();
        Transform[] dominoes = doors[0].DominoBlocks;
        Level.Body(new Vector3(0, 0.5f, 0));
        Assert.True(Level.StepUntil(() => doors[0].Open, 5));
        Steps(18);
        // Eighteen frames after opening, the first domino has tipped 90 degrees toward -z while
        // the second still stands. About 19 frames later the second follows.
        Near(Vector3.back, dominoes[0].up);
        Near(Vector3.up, dominoes[1].up);
        Steps(19);
        Near(Vector3.back, dominoes[1].up);
        // The moving doors are expected to travel one unit up or down, with 0.1 of slack.
        Assert.InRange(doors[1].transform.position.y, 1f, 1.1f);
        Assert.InRange(doors[2].transform.position.y, -1.1f, -1f);
    }

    [Fact]
    public void PrisonPlateLowersThePrisonWhileStoodOn()
    {
        // One plate of each PrisonKind, four units apart, each with its own prison starting at y
        // 2.
        PrisonKeyBlock[] plates = new[] { true, false }.Select((kind, i) =>
        {
            var p = Level.Box("PrisonPlate", new Vector3(4 * i, 0, 0), true).AddComponent<PrisonKeyBlock>();
            p.PrisonKind = kind;
            p.Prison = Level.Make("Prison", new Vector3(4 * i, 2, 3));
            return p;
        }).ToArray();
        Transform prison = plates[0].Prison.transform;
        GameObject rabbit = Level.Body(new Vector3(-4, 0.5f, 0));
        Steps(1);
        Assert.Equal(2f, prison.position.y);
        rabbit.transform.position = On(plates[0]);
        Steps(1);
        // Standing on the plate lowers the prison 0.02 per frame and presses the plate to -0.05.
        // The drop from 2 stops at 1.08, which is 46 frames of travel.
        Assert.Equal(1.98f, prison.position.y, 0.0001f);
        Assert.Equal(-0.05f, plates[0].transform.position.y, 0.0001f);
        Steps(60);
        Assert.Equal(1.08f, prison.position.y, 0.0001f);
        rabbit.transform.position = new Vector3(4, 0.5f, 0);
        // Moving to the other plate raises the first prison back to 2 and resets its plate to 0.
        Steps(60);
        Assert.Equal(2f, prison.position.y, 0.0001f);
        Assert.Equal(0f, plates[0].transform.position.y);
        rabbit.transform.position = new Vector3(-4, 0.5f, 0);
        Steps(60);
        // After the body leaves, the second plate's prison, whose PrisonKind is false, is expected
        // to stay lowered at 1.08.
        Assert.Equal(1.08f, plates[1].Prison.transform.position.y, 0.0001f);
    }

    static UpPrison Rising(Vector3 p)
    {
        var up = Level.Box("UpPrison", p, true).AddComponent<UpPrison>();
        // The prison starts at y -2, and maxValue 10 limits how far it rises.
        up.Prison = Level.Make("Prison", new Vector3(0, -2, 9));
        up.maxValue = 10;
        return up;
    }

    [Fact]
    public void RabbitEnteringRaisesThePrisonAndStartsFallBackTime()
    {
        UpPrison up = Rising(Vector3.zero);
        GameObject rabbit = Level.Body(new Vector3(-3, 0.5f, 0));
        Steps(1);
        Assert.False(up.is_FallBackTime);
        rabbit.transform.position = On(up);
        Steps(1);
        // Entry raises the prison 0.07 per frame. Twenty more frames end at -1.3, which is -2 + 10
        // × 0.07, so the rise stops at maxValue even though the body has left, and the flag stays
        // set.
        Assert.Equal(-1.93f, up.Prison.transform.position.y, 0.0001f);
        Assert.True(up.is_FallBackTime);
        rabbit.transform.position = new Vector3(-3, 0.5f, 0);
        Steps(20);
        Assert.Equal(-1.3f, up.Prison.transform.position.y, 0.0001f);
        Assert.True(up.is_FallBackTime);
    }

    [Fact]
    public void TouchedBlockShakesThenRevealsTheTeleportZone()
    {
        var shake = Level.Box("Shake", Vector3.zero, true).AddComponent<ShakeBlock>();
        shake.Teleportzone = Level.Make("Zone", new Vector3(0, 0, 2));
        GameObject rabbit = Level.Body(new Vector3(-3, 0.5f, 0));
        Steps(1);
        Assert.False(shake.Teleportzone.activeSelf);
        rabbit.transform.position = On(shake);
        Steps(1);
        // The first frame after contact shifts the block 0.05 along -x.
        Assert.Equal(-0.05f, shake.transform.position.x, 0.0001f);
        Steps(28);
        Assert.True(shake.gameObject.activeSelf);
        Steps(1);
        // The block deactivates on the 30th frame after contact and the teleport zone becomes
        // active in the same frame.
        Assert.False(shake.gameObject.activeSelf);
        Assert.True(shake.Teleportzone.activeSelf);
    }

    [Fact]
    public void TouchTopplesTheDominoesOneAfterAnother()
    {
        var domino = Level.Box("Domino", Vector3.zero, true).AddComponent<DominoBlock>();
        Transform[] d = domino.DominoBlocks = new[] { Level.Make("A", new Vector3(0, 0, 2)).transform, Level.Make("B", new Vector3(0, 0, 3)).transform };
        Level.Body(On(domino));
        Steps(18);
        // Here the dominoes tip toward +x. The check after 30 more frames confirms the first one
        // stays down.
        Near(Vector3.right, d[0].up);
        Near(Vector3.up, d[1].up);
        Steps(19);
        Near(Vector3.right, d[1].up);
        Steps(30);
        Near(Vector3.right, d[0].up);
    }

    [Fact]
    public void RabbitOnAButtonSlidesItsStatueThenAStatueOnAButtonOpensThePortal()
    {
        SoundManager sound = Level.Sound();
        var random = Level.Make<StatueRandom>("StatueRandom", Vector3.zero);
        random.Button = Enumerable.Range(0, 4).Select(i =>
        {
            var b = Level.Box("StatueButton", new Vector3(-5, 0, 3 * i), true).AddComponent<StatueButton>();
            b.Button = Level.Make("Top", b.transform.position);
            b.ColorButton = Coloured(b.transform.position);
            b.Normal_Color = Normal; b.Push_Color = Push; b.sound = sound;
            return b;
        }).ToArray();
        // The Statue argument and a Rigidbody make this the movable statue that the buttons push.
        GameObject statueBody = Level.Box("Statue", new Vector3(0, 0.5f, 0), false, "Statue");
        statueBody.AddComponent<Rigidbody>();
        var statue = statueBody.AddComponent<StatueManager>();
        statue.TeleportBox = Enumerable.Range(0, 6).Select(i => Level.Make("TeleportBox", new Vector3(i, 0, 9))).ToArray();
        GameObject rabbit = Level.Body(new Vector3(-8, 0.5f, 0));
        Steps(1);
        // One frame after setup, each of the four buttons must hold a different direction.
        Assert.Equal(4, random.Button.Select(b => b.direction).Distinct().Count());
        random.Button[3].Button_Order = StatueManager.Statue_Order.Order_2;
        rabbit.transform.position = On(random.Button[3]);
        Steps(2);
        StatueButton first = random.Button[0];
        // The order back, forward, right, left maps a direction value to a unit step from the
        // statue's start.
        Vector3 to = new Vector3(0, 0.5f, 0) + new[] { Vector3.back, Vector3.forward, Vector3.right, Vector3.left }[(int)first.direction];
        rabbit.transform.position = On(first);
        // The slide takes between 50 and 52 frames: still short of the target after 49, there
        // after 52.
        Steps(49);
        Assert.True(Vector3.Distance(to, statue.transform.position) > 0.01f);
        Steps(3);
        Near(to, statue.transform.position);
        Assert.False(statue.OpenPortal);
        // Moves another button under the statue's new spot, standing in for the statue being
        // pushed onto a button.
        random.Button[1].transform.position = to - new Vector3(0, 0.5f, 0);
        Steps(40);
        // The first teleport box is expected to sink to about -3 and the portal to open. The
        // active order is the one set on the button the body pressed.
        Assert.InRange(statue.TeleportBox[0].transform.position.y, -3.11f, -3f);
        Assert.True(statue.OpenPortal);
        Assert.Equal(StatueManager.Statue_Order.Order_2, StatueManager.Now_Statue_Order);
        for (int i = 0; i < 200; i++)
        {
            // Re-running Awake 200 times checks that the directions always come out as a
            // permutation of 0 to 3.
            random.gameObject.SendMessage("Awake");
            Assert.Equal(new[] { 0, 1, 2, 3 }, random.Button.Select(b => b.int_direction).OrderBy(n => n));
        }
    }

    [Fact]
    public void PortalGlowSwingsOnceItsSourceOpens()
    {
        var fallBack = Level.Make<FallBackTime>("FallBack", Vector3.zero);
        var statue = Level.Make<StatueManager>("Statue", Vector3.zero);
        // The sources are disabled so only the flags this test sets change; their own updates do
        // not interfere.
        fallBack.enabled = statue.enabled = false;
        SpriteRenderer[] glows = new[] { TeleportEffect.PortalType.Fallbacktime, TeleportEffect.PortalType.ImmediatelyTeleport, TeleportEffect.PortalType.StatuePortal }.Select(t =>
        {
            var e = Level.Make<TeleportEffect>("Glow", Vector3.zero);
            e.m_PortalType = t;
            e.OpenPortal = fallBack;
            e.StatuePortal = statue;
            SpriteRenderer s = e.gameObject.AddComponent<SpriteRenderer>();
            s.color = new Color(1, 1, 1, 0.5f);
            return s;
        }).ToArray();
        Steps(10);
        Assert.All(glows, g => Assert.Equal(0.5f, g.color.a));
        // A chained assignment sets all three source flags at once: the fall-back flag, the
        // statue's portal and the second glow's own flag.
        fallBack.FallbacktimeTeleport = statue.OpenPortal = glows[1].GetComponent<TeleportEffect>().ImmediatelyTeleport = true;
        Steps(1);
        // Alpha rises 0.005 per frame from 0.5. Swinging to 0.9 takes 80 frames, so 300 frames
        // cover at least one full cycle for the bounds check.
        Assert.All(glows, g => Assert.Equal(0.505f, g.color.a, 0.0001f));
        // lo starts at 1 and hi at 0, so the first sample replaces both.
        float[] lo = { 1, 1, 1 }, hi = { 0, 0, 0 };
        for (int f = 0; f < 300; f++)
        {
            Steps(1);
            for (int i = 0; i < 3; i++) { lo[i] = Mathf.Min(lo[i], glows[i].color.a); hi[i] = System.Math.Max(hi[i], glows[i].color.a); }
        }
        Assert.All(lo, a => Assert.Equal(0.5f, a, 0.006f));
        Assert.All(hi, a => Assert.Equal(0.9f, a, 0.006f));
    }

    [Fact]
    public void FallBackTimeShowsMagicKeysInTurnOrOnePortalKey()
    {
        UpPrison up = Rising(Vector3.zero);
        FallBackTime[] f = new[] { true, false }.Select(magic =>
        {
            var t = Level.Make<FallBackTime>("FallBack", Vector3.zero);
            t.isTimeStart = up;
            t.isMagicKey = magic;
            // DelayTime 1 with three keys for the magic timer and two for the other.
            t.DelayTime = 1;
            t.magicKey = Enumerable.Range(0, magic ? 3 : 2).Select(i => Level.Make("Key", Vector3.zero)).ToArray();
            return t;
        }).ToArray();
        GameObject rabbit = Level.Body(new Vector3(-3, 0.5f, 0));
        // 120 frames off the plate must not start either timer.
        Steps(120);
        rabbit.transform.position = On(up);
        Steps(59);
        Assert.DoesNotContain(f[0].magicKey.Concat(f[1].magicKey), k => k.activeSelf);
        for (int n = 1; n <= 4; n++)
        {
            // The first key appears 66 frames after entry (59 + 7) and each later one 66 frames
            // after that. The count stops at three.
            Steps(n == 1 ? 7 : 66);
            Assert.Equal(System.Math.Min(n, 3), f[0].magicKey.Count(k => k.activeSelf));
        }
        // The non-magic timer shows only its first key, sets its teleport flag and deactivates
        // itself, with no exception recorded by the scene.
        Assert.Equal(new[] { true, false }, f[1].magicKey.Select(k => k.activeSelf));
        Assert.True(f[1].FallbacktimeTeleport);
        Assert.False(f[1].gameObject.activeSelf);
        Assert.Equal(0, SceneManager.exceptionCount);
    }

    [Fact]
    public void KeysTakenRaiseThePattonAndOpenPortalsAndTheThirdRemovesTheBlock()
    {
        UpPrison up = Rising(Vector3.zero);
        var keys = Level.Make<CreateKeyManager>("Keys", Vector3.zero);
        keys.checkRabbit = up;
        keys.point = new[] { Level.Make("Point", new Vector3(5, 0.5f, 0)).transform, Level.Make("Point", new Vector3(5, 0.5f, 5)).transform };
        // The key prefab carries a trigger collider and a RandomBlock, so FindObjectOfType finds
        // each spawned key.
        keys.Key = SceneManager.CreatePrefab("Key");
        keys.Key.AddComponent<BoxCollider>().isTrigger = true;
        keys.Key.AddComponent<RandomBlock>();
        keys.Potal = Enumerable.Range(0, 3).Select(i => Level.Make("Portal", new Vector3(i, 0, 9))).ToArray();
        keys.DestroyBlock = Level.Make("Block", new Vector3(0, 0, 12));
        keys.CreateKeyDelay = 11;
        // PattonNum is static, so it is reset here to make the counts below start from zero.
        DragonPatton.PattonNum = 0;
        GameObject rabbit = Level.Body(On(up));
        // No key may exist after 655 frames, and one must appear within the next 10 at one of the
        // two spawn points.
        Steps(655);
        Assert.Null(Object.FindObjectOfType<RandomBlock>());
        Steps(10);
        RandomBlock key = Object.FindObjectOfType<RandomBlock>();
        Assert.Contains(key.transform.position, keys.point.Select(p => p.position));
        Steps(590);
        // An untaken key survives 590 more frames and is gone 15 frames later. Unity's bool
        // conversion reports a destroyed object as false.
        Assert.True(key);
        Steps(15);
        Assert.False(key);
        for (int n = 1; n <= 3; n++)
        {
            Assert.True(Level.StepUntil(() => Object.FindObjectOfType<RandomBlock>() != null, 700));
            key = Object.FindObjectOfType<RandomBlock>();
            // Touching a key removes it within two frames and advances PattonNum, Createpotal and
            // the active portal count together. The block is destroyed only on the third key.
            rabbit.transform.position = key.transform.position;
            Steps(2);
            rabbit.transform.position = new Vector3(0, 0.5f, -5);
            Assert.False(key);
            Assert.Equal(n, DragonPatton.PattonNum);
            Assert.Equal(n, CreateKeyManager.Createpotal);
            Assert.Equal(n, keys.Potal.Count(p => p.activeSelf));
            Assert.Equal(n < 3, (bool)keys.DestroyBlock);
        }
        // After the third key, 700 frames pass with no new key.
        Steps(700);
        Assert.Null(Object.FindObjectOfType<RandomBlock>());
    }

    [Fact]
    public void TouchingAHandMovesTheArrowOn()
    {
        var hands = Level.Make<HandManager>("Hands", Vector3.zero);
        hands.Arrow = Enumerable.Range(0, 10).Select(i => Level.Make("Arrow", new Vector3(i, 0, 5))).ToArray();
        foreach (GameObject a in hands.Arrow) a.SetActive(false);
        hands.Hand = Enumerable.Range(0, 8).Select(i => Level.Box("Hand", new Vector3(2 * i, 0, 0), true)).ToArray();
        foreach (GameObject h in hands.Hand) h.AddComponent<HandCollider>();
        // An empty array of eight, left for the manager to fill from the Hand objects.
        hands.handCollider = new HandCollider[8];
        GameObject rabbit = Level.Body(new Vector3(0, 0.5f, -3));
        Steps(1);
        Assert.True(hands.Arrow[0].activeSelf);
        for (int i = 0; i < 8; i++)
        {
            rabbit.transform.position = new Vector3(2 * i, 0.5f, 0);
            Steps(1);
            // Touching hand i leaves only arrow i + 1 active. For the last hand (i = 7), arrows 8
            // and 9 are both active.
            Assert.Equal(Enumerable.Range(0, 10).Select(n => n == i + 1 || i == 7 && n == 9), hands.Arrow.Select(a => a.activeSelf));
        }
    }

    [Fact]
    public void HandsSlideTheirWayAndSnapBackAndArrowsBob()
    {
        Vector3[] ways = { Vector3.back, Vector3.forward, Vector3.right, Vector3.left };
        Hand[] hands = Enumerable.Range(0, 4).Select(i =>
        {
            var h = Level.Make<Hand>("Hand", Vector3.zero);
            h.direction = (Hand.Direction)i;
            h.speed = 0.5f;
            return h;
        }).ToArray();
        var arrow = Level.Make<Arrow>("Arrow", Vector3.zero);
        Steps(5);
        // At speed 0.5, each hand is 2.5 units along its direction after five frames and snaps
        // back to the origin on the sixth.
        for (int i = 0; i < 4; i++) Near(ways[i] * 2.5f, hands[i].transform.position);
        Steps(1);
        Assert.All(hands, h => Near(Vector3.zero, h.transform.position));
        // After a 120-frame warm-up, the arrow's z is expected to bob between 0 and 1.
        Steps(120);
        float lo = 1, hi = 0;
        for (int f = 0; f < 300; f++)
        {
            Steps(1);
            lo = Mathf.Min(lo, arrow.transform.position.z);
            hi = System.Math.Max(hi, arrow.transform.position.z);
        }
        Assert.Equal(0f, lo, 0.011f);
        Assert.Equal(1f, hi, 0.011f);
    }
}
