using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds in code what the level scenes would hold, wired as the scene "Rabbit" wires it; the example and the tests share it.
/// </summary>
public static class Level
{
    public static readonly string[] RabbitClips = { "Rabbit_Idle01", "Rabbit_Idle02", "Rabbit_Jump", "Rabbit_Flounder", "Rabbit_Teleport", "Rabbit_Die", "Rabbit_Stun" };

    public static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = null)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    public static T Make<T>(string name, Vector3 position, Transform parent = null) where T : Component, new()
    {
        return Make(name, position, parent).AddComponent<T>();
    }

    /// <summary>A box collider, centred on the position.</summary>
    public static GameObject Box(string name, Vector3 position, bool trigger = false, string tag = null)
    {
        GameObject g = Make(name, position, null, tag);
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        return g;
    }

    /// <summary>Floor boxes with their tops at y 0, one a unit from x0 to x1 and z0 to z1.</summary>
    public static void Floor(int x0, int x1, int z0, int z1)
    {
        for (int x = x0; x <= x1; x++)
            for (int z = z0; z <= z1; z++)
                Box("Floor", new Vector3(x, -0.5f, z));
    }

    /// <summary>SoundManager with a speaker object and AudioSource for every group, and a placeholder clip for every sound.</summary>
    public static SoundManager Sound()
    {
        var sound = Make<SoundManager>("SoundManager", Vector3.zero);
        foreach (FieldInfo group in typeof(SoundManager).GetFields())
        {
            if (!group.FieldType.IsValueType) continue;
            object value = group.GetValue(sound);
            foreach (FieldInfo f in group.FieldType.GetFields())
            {
                if (f.Name.EndsWith("_Speaker"))
                {
                    GameObject speaker = Make(f.Name, Vector3.zero, sound.transform);
                    speaker.AddComponent<AudioSource>();
                    f.SetValue(value, speaker);
                }
                else if (f.FieldType == typeof(AudioClip)) f.SetValue(value, new AudioClip { name = f.Name });
                else if (f.Name.Contains("_Volume_")) f.SetValue(value, 0.5f);
                else if (f.Name.Contains("_Pitch_")) f.SetValue(value, 1f);
            }
            group.SetValue(sound, value);
        }
        return sound;
    }

    /// <summary>A bare rabbit body: a box tagged Rabbit with a Rigidbody.</summary>
    public static GameObject Body(Vector3 position)
    {
        GameObject body = Box("Rabbit", position, false, "Rabbit");
        body.AddComponent<Rigidbody>();
        return body;
    }

    /// <summary>
    /// The rabbit: a body tagged Rabbit with a box, a Rigidbody and Move; a model child facing down with MMove and
    /// its clips; two probe children looking down, with Drop and DropPos2. Gives the model's MMove.
    /// </summary>
    public static MMove Rabbit(SoundManager sound, Vector3 position)
    {
        GameObject body = Body(position);
        Move move = body.AddComponent<Move>();
        GameObject model = Make("RabbitModel", position, body.transform);
        model.transform.eulerAngles = new Vector3(0, 180, 0);
        Animation animation = model.AddComponent<Animation>();
        foreach (string clip in RabbitClips) animation.AddClip(clip);
        MMove mmove = model.AddComponent<MMove>();
        mmove.rabbit = body;
        mmove.RabbitSound = sound;
        mmove.RabbitStunDelay = 3;
        mmove.Bubble = Make("Bubble", position, body.transform);
        GameObject probe1 = Make("DropPos", position + new Vector3(-0.3f, -0.3f, 0), body.transform);
        GameObject probe2 = Make("DropPos2", position + new Vector3(0.3f, -0.3f, 0), body.transform);
        probe1.transform.eulerAngles = probe2.transform.eulerAngles = new Vector3(90, 0, 0);
        probe1.AddComponent<Drop>().gravitySetting = move;
        probe2.AddComponent<DropPos2>();
        return mmove;
    }

    /// <summary>
    /// A level's stage flow: SaveDate, Game_UI with its countdown signals, popups and icons, the follow camera, and
    /// StageRabbitPos with the start points given (each after the first a clear trigger).
    /// </summary>
    public static StageRabbitPos Stage(SoundManager sound, MMove rabbit, params Vector3[] startPoints)
    {
        var saveDate = Make<SaveDate>("SaveDate", Vector3.zero);
        saveDate.sound = sound;

        var ui = Make<Game_UI>("Canvas", Vector3.zero);
        ui.saveDate = saveDate;
        ui.sound = sound;
        foreach (FieldInfo f in typeof(Game_UI).GetFields())
            if (f.FieldType == typeof(GameObject))
            {
                GameObject g = Make(f.Name, Vector3.zero, ui.transform);
                g.AddComponent<RectTransform>();
                f.SetValue(ui, g);
            }
        ui.UI_Stop.SetActive(false);
        ui.UI_Clear.SetActive(false);
        ui.UI_Die.SetActive(false);
        foreach (GameObject signal in new[] { ui.Signal_1, ui.Signal_2, ui.Signal_3, ui.Signal_Start }) signal.SetActive(false);

        Transform body = rabbit.rabbit.transform;
        var camera = Make<CameraTest>("Main Camera", body.position + new Vector3(0, 10, 10));
        camera.target = camera.Rabbit = body;
        camera.MainCamera = camera.transform;
        camera.Map_Center = new[] { Make("Map_Center", new Vector3(0, 0, -100)).transform };
        camera.Map_Entrance_zPos = new[] { -100f };
        camera.Map_Eixt_zPos = new[] { -120f };
        camera.distance = camera.NewDistance = 10;
        camera.height = camera.NewHeight = 10;
        camera.sound = sound;

        var stage = Make<StageRabbitPos>("StageRabbitPos", Vector3.zero);
        stage.saveDate = saveDate;
        stage.Rabbit = body.gameObject;
        stage.camera = camera;
        stage.UI_Clear = ui.UI_Clear;
        stage.UI_Stop_icon = ui.UI_Stop_icon;
        stage.sound = sound;
        stage.Ui = ui;
        ui.Next_Pos = stage;
        stage.StartPos = new GameObject[startPoints.Length];
        for (int i = 0; i < startPoints.Length; i++)
        {
            stage.StartPos[i] = i == 0 ? Make("StartPos", startPoints[i]) : Box("ClearTrigger", startPoints[i], true);
            if (i > 0) stage.StartPos[i].AddComponent<ClearTrigger>();
        }
        return stage;
    }

    /// <summary>Runs frames at 60 a second until the condition holds or the frames run out; whether it held.</summary>
    public static bool StepUntil(System.Func<bool> condition, int maxFrames = 1000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition()) return true;
            SceneManager.Step();
        }
        return condition();
    }

    /// <summary>A swipe: the left button pressed at one point in a frame and released at another in the next.</summary>
    public static void Swipe(Vector3 from, Vector3 to)
    {
        Input.SetMouseButtonDown(from);
        SceneManager.Step();
        Input.SetMouseButtonUp(to);
        SceneManager.Step();
    }
}
