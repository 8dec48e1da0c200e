/*
 * Plays the game's sound effects and background music through one component that holds an
 * Inspector-filled struct per sound group. Each struct pairs a speaker GameObject and an
 * AudioSource taken from it with a clip, a volume and a pitch for each sound. A caller invokes a
 * named method, which checks that the group's speaker and clip are assigned, loads the clip into
 * the group's source, calls Play and then writes volume and pitch, often with a small random
 * offset so repeats sound varied. Because a group has a single source, starting any sound of that
 * group replaces whatever the group was playing. The two music groups loop their clips and can be
 * paused, BGM_Change cross-fades two sources when it is called repeatedly, and SoundMuteOn and
 * SoundMuteOff set the mute flag on every group's source and on the SoloSound object's source.
 */
using UnityEngine;

/// <summary>
/// This class defines no Awake, Start or Update, so nothing here runs on its own. Every sound comes
/// from another script calling one of the public methods, and each source is fetched lazily the
/// first time a method needs it.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// The struct-typed fields hold state as well as settings: methods write the fetched
    /// AudioSource back into them, for example button.Button_Source. That works because each struct
    /// is a field of this component and is changed in place, so copying a struct into a local and
    /// assigning to the copy would lose the cached source.
    /// </summary>
    [SerializeField]
    public Buttons button;

    [SerializeField]
    public Door_Wall door_wall;

    [SerializeField]
    public Main_BGM main_bgm;

    [SerializeField]
    public Boss_BGM boss_bgm;

    [SerializeField]
    public Stage stage;

    [SerializeField]
    public Bubble bubble;

    /// <summary>
    /// Camera-change and UI button sounds share this one group and therefore one source, so a UI
    /// click cuts off a camera-change sound that is still playing, and the reverse.
    /// </summary>
    [SerializeField]
    public Camera_UI camer_ui;

    [SerializeField]
    public Rabbit rabbit;

    [SerializeField]
    public Turtle turtle;

    [SerializeField]
    public Seahorse seahorse;

    [SerializeField]
    public Octopus octopus;

    [SerializeField]
    public Puffer puffer;

    [SerializeField]
    public Shark shark;

    [SerializeField]
    public Dragon dragon;

    /// <summary>
    /// Boss has its own speaker field, distinct from Boss_BGM's. As long as the two point at
    /// different objects, the earthquake effect plays over the boss music instead of replacing it.
    /// </summary>
    [SerializeField]
    public Boss boss;

    /// <summary>
    /// This speaker sits outside the group structs, and only the two mute methods touch it. When it
    /// is left unassigned, both mute methods skip it.
    /// </summary>
    public GameObject SoloSound;
    /// <summary>
    /// Only the mute methods assign and use this field, and they fetch the source again on every
    /// call rather than relying on the stored value.
    /// </summary>
    AudioSource SoloSoundSource;

    //== Speaker 함수들 ==
    //버튼 누를때 나는 소리
    public void Button_PushSound()
    {
        // The call does nothing unless both the button speaker and this clip are assigned in the
        // Inspector.
        if (button.Button_Speaker != null &&
                    button.Button_PushSound_Clip != null)
        {
            // The source is fetched only once and cached in the struct. All four button sounds
            // share it, so a new button sound cuts off the previous one.
            if (button.Button_Source == null)
            {
                button.Button_Source = button.Button_Speaker.GetComponent<AudioSource>();
            }

            // Assigning a new clip and calling Play starts the source from the beginning of that
            // clip, even if the same clip was already playing.
            button.Button_Source.clip = button.Button_PushSound_Clip;
            button.Button_Source.Play();

            // The push sound's volume is the Inspector value unchanged, and only its pitch is
            // randomized.
            button.Button_Source.volume = button.Button_Volume_PushSound;
            // The pitch gets a random offset between -0.2 and 0.2; the float overload of
            // Random.Range includes both ends. With a base pitch of 1, each press plays somewhere
            // between 0.8 and 1.2.
            button.Button_Source.pitch = button.Button_Pitch_PushSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //버튼 눌렀을 때 제제되면 나는 소리
    public void Button_FailSound()
    {
        // This follows the same pattern as the push sound with the fail clip and settings. It
        // writes to the same shared button source, so a fail sound replaces a push sound that is
        // still playing.
        if (button.Button_Speaker != null &&
button.Button_FailSound_Clip != null)
        {
            if (button.Button_Source == null)
            {
                button.Button_Source = button.Button_Speaker.GetComponent<AudioSource>();
            }

            button.Button_Source.clip = button.Button_FailSound_Clip;
            button.Button_Source.Play();

            button.Button_Source.volume = button.Button_Volume_FailSound;
            // The fail sound varies less than the push sound: ±0.1, so a base pitch of 1 gives 0.9
            // to 1.1, while volume stays fixed.
            button.Button_Source.pitch = button.Button_Pitch_FailSound + Random.Range(

                                      -0.1f,
                                      0.1f);
        }
    }

    //버튼이 튀어나오는 소리
    public void Button_ComeUpSound()
    {
        // Unlike the push and fail sounds, the come-up sound randomizes both volume and pitch.
        if (button.Button_Speaker != null &&
                    button.Button_ComeUpSound_Clip != null)
        {
            if (button.Button_Source == null)
            {
                button.Button_Source = button.Button_Speaker.GetComponent<AudioSource>();
            }

            button.Button_Source.clip = button.Button_ComeUpSound_Clip;
            button.Button_Source.Play();

            // The volume offset is ±0.2, and AudioSource clamps volume to 0..1. A base of 0.9 can
            // draw up to 1.1 but is heard at 1. A base of 0.1 can draw down to -0.1 and becomes
            // silent at 0.
            button.Button_Source.volume = button.Button_Volume_ComeUpSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            button.Button_Source.pitch = button.Button_Pitch_ComeUpSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //버튼이 방에서 생성되는 소리
    public void Button_GenerateSound()
    {
        // The generate sound uses the same ±0.2 jitter on volume and pitch as the come-up sound,
        // on the same shared button source.
        if (button.Button_Speaker != null &&
button.Button_GenerateSound_Clip != null)
        {
            if (button.Button_Source == null)
            {
                button.Button_Source = button.Button_Speaker.GetComponent<AudioSource>();
            }

            button.Button_Source.clip = button.Button_GenerateSound_Clip;
            button.Button_Source.Play();

            button.Button_Source.volume = button.Button_Volume_GenerateSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            button.Button_Source.pitch = button.Button_Pitch_GenerateSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //문 움직이는 스피커 함수

    //문이 슬라이드 하는 소리
    public void Door_SlideSound()
    {
        // All four door and wall sounds share the Door_Wall source, so a wall sound started during
        // a door slide cuts the slide off, and the reverse.
        if (door_wall.Door_Wall_Speaker != null &&
                    door_wall.Door_SlideSound_Clip != null)
        {
            if (door_wall.Door_Wall_Source == null)
            {
                door_wall.Door_Wall_Source = door_wall.Door_Wall_Speaker.GetComponent<AudioSource>();
            }

            door_wall.Door_Wall_Source.clip = door_wall.Door_SlideSound_Clip;
            door_wall.Door_Wall_Source.Play();

            // Example: a base volume of 0.5 draws 0.3 to 0.7, and a base pitch of 1 (the next
            // assignment) draws 0.8 to 1.2.
            door_wall.Door_Wall_Source.volume = door_wall.Door_Volume_SlideSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            door_wall.Door_Wall_Source.pitch = door_wall.Door_Pitch_SlideSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //드미노 넘어지는 소리
    public void Door_DominoSound()
    {
        // The domino sound applies the same ±0.2 jitter to volume and pitch, and plays through the
        // shared door and wall source.
        if (door_wall.Door_Wall_Speaker != null &&
      door_wall.Door_DominoSound_Clip != null)
        {
            if (door_wall.Door_Wall_Source == null)
            {
                door_wall.Door_Wall_Source = door_wall.Door_Wall_Speaker.GetComponent<AudioSource>();
            }

            door_wall.Door_Wall_Source.clip = door_wall.Door_DominoSound_Clip;
            door_wall.Door_Wall_Source.Play();

            door_wall.Door_Wall_Source.volume = door_wall.Door_Volume_DominoSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            door_wall.Door_Wall_Source.pitch = door_wall.Door_Pitch_DominoSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //가시 벽이 올라오는 소리
    public void Wall_WallUpSound()
    {
        // The wall rising sound keeps its Inspector volume and only jitters pitch, by ±0.1.
        if (door_wall.Door_Wall_Speaker != null &&
                    door_wall.Wall_WallUpSound_Clip != null)
        {
            if (door_wall.Door_Wall_Source == null)
            {
                door_wall.Door_Wall_Source = door_wall.Door_Wall_Speaker.GetComponent<AudioSource>();
            }

            door_wall.Door_Wall_Source.clip = door_wall.Wall_WallUpSound_Clip;
            door_wall.Door_Wall_Source.Play();

            // The volume is not randomized, so the wall rising sound is always heard at
            // Wall_Volume_WallUpSound.
            door_wall.Door_Wall_Source.volume = door_wall.Wall_Volume_WallUpSound;

            door_wall.Door_Wall_Source.pitch = door_wall.Wall_Pitch_WallUpSound + Random.Range(

                                      -0.1f,

                                      0.1f);
        }
    }

    //가시 벽이 슬라이드 하는 소리
    public void Wall_WallSlideSound()
    {
        // The wall slide sound keeps its volume fixed and jitters pitch by ±0.2. It also shares
        // the door and wall source, so it replaces a door sound still playing.
        if (door_wall.Door_Wall_Speaker != null &&
     door_wall.Wall_WallSlideSound_Clip != null)
        {
            if (door_wall.Door_Wall_Source == null)
            {
                door_wall.Door_Wall_Source = door_wall.Door_Wall_Speaker.GetComponent<AudioSource>();
            }

            door_wall.Door_Wall_Source.clip = door_wall.Wall_WallSlideSound_Clip;
            door_wall.Door_Wall_Source.Play();

            door_wall.Door_Wall_Source.volume = door_wall.Wall_Volume_WallSlideSound;

            door_wall.Door_Wall_Source.pitch = door_wall.Wall_Pitch_WallSlideSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //== Main_BGM Speaker ==
    //메인 게임 BGM
    public void Main_BGM_Sound()
    {
        // The music source is fetched on first use, before any null check. Main_BGM_Speaker must
        // therefore be assigned before this method is first called.
        if (main_bgm.Main_BGM_Source == null)
        {
            main_bgm.Main_BGM_Source = main_bgm.Main_BGM_Speaker.GetComponent<AudioSource>();
        }
        // The first branch runs when the source holds another clip, such as the title music loaded
        // by Main_BGM_Scene_Sound, or no clip at all. The else branch runs when the game clip is
        // already loaded, for example after Main_BGM_Sound_Pause.
        if (main_bgm.Main_BGM_Source.clip != main_bgm.Main_BGM_Sound_Clip || main_bgm.Main_BGM_Source.clip == null)
        {
            // If the game clip is unassigned, nothing changes and whatever the source already
            // holds keeps playing.
            if (main_bgm.Main_BGM_Speaker != null &&
                      main_bgm.Main_BGM_Sound_Clip != null)
            {
                // Swapping the clip cuts the title music off immediately, with no fade. A smooth
                // switch between two sources is what BGM_Change does when it is called repeatedly.
                main_bgm.Main_BGM_Source.clip = main_bgm.Main_BGM_Sound_Clip;
                // Looping is set only when the clip is first loaded; the else branch relies on the
                // flag that was set here.
                main_bgm.Main_BGM_Source.loop = true;
                main_bgm.Main_BGM_Source.Play();

                main_bgm.Main_BGM_Source.volume = main_bgm.Main_BGM_Volume_Sound;

                main_bgm.Main_BGM_Source.pitch = main_bgm.Main_BGM_Pitch_Sound;
            }
        }
        else
        {
            // This replay does not reassign the clip or the loop flag. It does rewrite volume and
            // pitch, so a volume that BGM_Change faded to 0 goes back to Main_BGM_Volume_Sound.
            if (main_bgm.Main_BGM_Source.clip == main_bgm.Main_BGM_Sound_Clip)
            {
                main_bgm.Main_BGM_Source.Play();

                main_bgm.Main_BGM_Source.volume = main_bgm.Main_BGM_Volume_Sound;

                main_bgm.Main_BGM_Source.pitch = main_bgm.Main_BGM_Pitch_Sound;
                // The console logs this every time the already-loaded game music is played again.
                Debug.Log("재생재생");
            }
        }
    }

    /// <summary>
    /// The shared music source is paused only when it holds either the game music or the title
    /// music, so any other clip loaded into it is left alone. If the source was never cached,
    /// nothing has played yet and the call returns without effect.
    /// </summary>
    public void Main_BGM_Sound_Pause()
    {

        if (main_bgm.Main_BGM_Source != null)
        {
            if (main_bgm.Main_BGM_Source.clip == main_bgm.Main_BGM_Sound_Clip ||
                main_bgm.Main_BGM_Source.clip == main_bgm.MainScene_BGM_Sound_Clip)
            {
                // The speaker check comes after the clip checks and only guards the Pause call
                // itself.
                if (main_bgm.Main_BGM_Speaker != null)
                {
                    main_bgm.Main_BGM_Source.Pause();
                    // The console logs this each time the music is actually paused.
                    Debug.Log("멈춤멈춤");
                }
            }
        }

    }

    //타이틀 씬 BGM
    public void Main_BGM_Scene_Sound()
    {
        // The title music plays on the same source as the game music, so starting it replaces the
        // game music, and Main_BGM_Sound later swaps the game music back in.
        if (main_bgm.Main_BGM_Speaker != null &&
                    main_bgm.MainScene_BGM_Sound_Clip != null)
        {
            // Unlike Main_BGM_Sound, this method fetches the source on every call and overwrites
            // the cached one.
            main_bgm.Main_BGM_Source = main_bgm.Main_BGM_Speaker.GetComponent<AudioSource>();
            // The clip is assigned and played on every call, so calling this while the title music
            // is already playing restarts it from the beginning.
            main_bgm.Main_BGM_Source.clip = main_bgm.MainScene_BGM_Sound_Clip;
            main_bgm.Main_BGM_Source.loop = true;
            main_bgm.Main_BGM_Source.Play();

            // The title music has its own volume and pitch fields, and its pitch slider in the
            // Inspector starts at 0 rather than -3.
            main_bgm.Main_BGM_Source.volume = main_bgm.MainScene_BGM_Volume_Sound;

            main_bgm.Main_BGM_Source.pitch = main_bgm.MainScene_BGM_Pitch_Sound;
        }

    }


    //== Boss_BGM Speaker ==

    //보스 스테이지 BGM
    public void Boss_BGM_Sound()
    {
        // This mirrors Main_BGM_Sound for the boss music group. The source is fetched before any
        // null check, so Boss_BGM_Speaker must be assigned before the first call.
        if (boss_bgm.Boss_BGM_Source == null)
        {
            boss_bgm.Boss_BGM_Source = boss_bgm.Boss_BGM_Speaker.GetComponent<AudioSource>();
        }
        // The first branch loads and loops the boss clip when the source holds any other clip or
        // none. The else branch replays the boss clip that is already loaded.
        if (boss_bgm.Boss_BGM_Source.clip != boss_bgm.Boss_BGM_Sound_Clip || boss_bgm.Boss_BGM_Source.clip == null)
        {
            // If the boss clip is unassigned, the source keeps whatever it was playing.
            if (boss_bgm.Boss_BGM_Speaker != null &&
                      boss_bgm.Boss_BGM_Sound_Clip != null)
            {
                boss_bgm.Boss_BGM_Source.clip = boss_bgm.Boss_BGM_Sound_Clip;
                boss_bgm.Boss_BGM_Source.loop = true;
                boss_bgm.Boss_BGM_Source.Play();

                boss_bgm.Boss_BGM_Source.volume = boss_bgm.Boss_BGM_Volume_Sound;

                boss_bgm.Boss_BGM_Source.pitch = boss_bgm.Boss_BGM_Pitch_Sound;
            }
        }
        else
        {
            // The replay keeps the loaded clip and loop flag and resets volume and pitch to the
            // Inspector values, which undoes a fade applied by BGM_Change.
            if (boss_bgm.Boss_BGM_Source.clip == boss_bgm.Boss_BGM_Sound_Clip)
            {
                boss_bgm.Boss_BGM_Source.Play();

                boss_bgm.Boss_BGM_Source.volume = boss_bgm.Boss_BGM_Volume_Sound;

                boss_bgm.Boss_BGM_Source.pitch = boss_bgm.Boss_BGM_Pitch_Sound;
            }
        }

    }

    /// <summary>
    /// The boss music is paused only when the boss clip is loaded. Unlike the main music pause,
    /// this does not check the speaker first.
    /// </summary>
    public void Boss_BGM_Sound_Pause()
    {
        if (boss_bgm.Boss_BGM_Source != null)
        {
            if (boss_bgm.Boss_BGM_Source.clip == boss_bgm.Boss_BGM_Sound_Clip)
            {
                boss_bgm.Boss_BGM_Source.Pause();
            }
        }

    }


    /// <summary>
    /// Call once per step (for example each frame) until Change_Finish turns false. Fade_Out_Source
    /// falls in volume until it stops, while Fade_IN_Source rises to Fade_IN_Max_Volume.
    /// </summary>
    public void BGM_Change(AudioSource Fade_Out_Source, AudioSource Fade_IN_Source, float Fade_IN_Max_Volume, ref bool Change_Finish)
    {
        // If either source is null, the call does nothing and Change_Finish keeps its value, so a
        // caller that waits for it to turn false keeps calling.
        if (Fade_Out_Source != null && Fade_IN_Source != null)
        {
            // Each call lowers the outgoing volume by 0.05, so a source starting at 1 reaches 0
            // after 20 calls. Volume clamps at 0, so later calls leave it at 0.
            Fade_Out_Source.volume -= 0.05f;

            // The incoming track rises by 0.05 while it is below the cap, and the first call that
            // finds it at or above the cap ends the change, so a cap of 1 ends once volume clamps
            // at 1.
            if (Fade_IN_Source.volume < Fade_IN_Max_Volume)
            {
                // The cap is checked before the add, so the volume can pass the cap by up to 0.05.
                // With a cap of 0.6 and a volume of 0.58, this call sets 0.63 and the next call
                // ends the change. The cap must be at most 1 for the flag to ever clear, because
                // volume clamps at 1.
                Fade_IN_Source.volume += 0.05f;
            }
            else
            {
                // The finish flag is cleared only when the incoming track has reached its cap, not
                // when the outgoing track has reached 0. The callback must therefore keep calling
                // until this happens even after the outgoing source has stopped.
                Change_Finish = false;
            }

            // Once the outgoing volume reaches 0 the source is stopped, and every later call stops
            // it again because the fade-out step still runs. The stopped source keeps volume 0, so
            // the BGM play methods set volume again right after Play.
            if (Fade_Out_Source.volume <= 0)
            {
                // After this Stop, Main_BGM_Sound_Pause or Boss_BGM_Sound_Pause on the same source
                // has nothing audible to pause.
                Fade_Out_Source.Stop();
            }
        }
    }

    //== Stage Speaker ==

    //스테이지 통과했을 때 소리
    public void Stage_ClearSound()
    {
        // All four stage sounds share the Stage source, so each new stage sound cuts off the one
        // before it.
        if (stage.Stage_Speaker != null &&
        stage.Stage_ClearSound_Clip != null)
        {
            if (stage.Stage_Source == null)
            {
                stage.Stage_Source = stage.Stage_Speaker.GetComponent<AudioSource>();
            }

            stage.Stage_Source.clip = stage.Stage_ClearSound_Clip;
            stage.Stage_Source.Play();

            // The volume jitter is ±0.2: a base of 0.8 draws 0.6 to 1.0, and anything above 1 is
            // clamped to 1.
            stage.Stage_Source.volume = stage.Stage_Volume_ClearSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            stage.Stage_Source.pitch = stage.Stage_Pitch_ClearSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //스테이지 실패했을 때 소리
    public void Stage_FailedSound()
    {
        // The failure sound uses the same ±0.2 jitter on volume and pitch as the clear sound, on
        // the shared stage source.
        if (stage.Stage_Speaker != null &&
        stage.Stage_FailedSound_Clip != null)
        {
            if (stage.Stage_Source == null)
            {
                stage.Stage_Source = stage.Stage_Speaker.GetComponent<AudioSource>();
            }

            stage.Stage_Source.clip = stage.Stage_FailedSound_Clip;
            stage.Stage_Source.Play();

            stage.Stage_Source.volume = stage.Stage_Volume_FailedSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            stage.Stage_Source.pitch = stage.Stage_Pitch_FailedSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //스테이지에서 신호를 주기 직전 신호
    public void Stage_StartingSigna_Sound()
    {
        // The starting signal plays at the exact Inspector volume and pitch with no random offset,
        // so it sounds identical every time.
        if (stage.Stage_Speaker != null &&
                    stage.Stage_StartingSigna_Sound_Clip != null)
        {
            if (stage.Stage_Source == null)
            {
                stage.Stage_Source = stage.Stage_Speaker.GetComponent<AudioSource>();
            }

            stage.Stage_Source.clip = stage.Stage_StartingSigna_Sound_Clip;
            stage.Stage_Source.Play();

            stage.Stage_Source.volume = stage.Stage_Volume_StartingSigna;

            stage.Stage_Source.pitch = stage.Stage_Pitch_StartingSigna;
        }
    }

    //스테이지에서 플레이어가 잘못된 대답을 했을 때 소리
    public void Stage_WrongSound()
    {
        // The wrong-answer sound shares the stage source, so it interrupts a starting signal or
        // clear sound that is still playing.
        if (stage.Stage_Speaker != null &&
                    stage.Stage_Wrong_Sound_Clip != null)
        {
            if (stage.Stage_Source == null)
            {
                stage.Stage_Source = stage.Stage_Speaker.GetComponent<AudioSource>();
            }

            stage.Stage_Source.clip = stage.Stage_Wrong_Sound_Clip;
            stage.Stage_Source.Play();

            // The volume jitter is the usual ±0.2, but the pitch offset below is one-sided.
            stage.Stage_Source.volume = stage.Stage_Volume_WrongSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            // The pitch offset ranges from -0.3 to 0, so a wrong answer only ever sounds lower
            // than its base: with a base of 1 it plays between 0.7 and 1.0.
            stage.Stage_Source.pitch = stage.Stage_Pitch_WrongSound + Random.Range(

                                      -0.3f,

                                      0.0f);
        }
    }


    //== Bubble_Sound Speaker ==

    //바다를 잠수할 때 공기방울 소리
    public void Bubble_BubbleSound()
    {
        // Both the volume and the pitch of the bubble sound get a ±0.2 offset.
        if (bubble.Bubble_Speaker != null &&
                    bubble.Bubble_BubbleSound_Clip != null)
        {
            // The source is fetched again on every call instead of reusing the cached one.
            bubble.Bubble_Source = bubble.Bubble_Speaker.GetComponent<AudioSource>();
            bubble.Bubble_Source.clip = bubble.Bubble_BubbleSound_Clip;
            bubble.Bubble_Source.Play();

            // Example: a base volume of 0.4 draws 0.2 to 0.6 on each call.
            bubble.Bubble_Source.volume = bubble.Bubble_Volume_BubbleSound + Random.Range(

                                      -0.2f,

                                      0.2f);


            bubble.Bubble_Source.pitch = bubble.Bubble_Pitch_BubbleSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //==Camera_UI_Sound Speaker==

    //카메라 뷰를 변경했을 때 나는 소리

    public void Camera_CameraChangeSound()
    {
        // Like the bubble sound, this fetches the source on every call instead of using the cached
        // one, and it writes a console log each time.
        if (camer_ui.Camera_UI_Speaker != null &&
camer_ui.Camera_CameraChangeSound_Clip != null)
        {
            camer_ui.Camera_UI_Source = camer_ui.Camera_UI_Speaker.GetComponent<AudioSource>();
            Debug.Log("카메라변경");
            camer_ui.Camera_UI_Source.clip = camer_ui.Camera_CameraChangeSound_Clip;
            camer_ui.Camera_UI_Source.Play();

            camer_ui.Camera_UI_Source.volume = camer_ui.Camera_Volume_CameraChange + Random.Range(

                                      -0.2f,

                                      0.2f);


            // Volume gets ±0.2 but pitch only ±0.1, so a base pitch of 1 gives 0.9 to 1.1.
            camer_ui.Camera_UI_Source.pitch = camer_ui.Camera_Pitch_CameraChange + Random.Range(

                                      -0.1f,

                                      0.1f);
        }
    }

    //UI의 버튼 누를 때 나는 소리
    public void UI_ButtonSound()
    {
        // The UI button sound caches the source lazily, but it writes the same field that
        // Camera_CameraChangeSound overwrites, so both always end up on one component.
        if (camer_ui.Camera_UI_Speaker != null &&
                    camer_ui.UI_ButtonSound_Clip != null)
        {
            if (camer_ui.Camera_UI_Source == null)
            {
                camer_ui.Camera_UI_Source = camer_ui.Camera_UI_Speaker.GetComponent<AudioSource>();
            }

            camer_ui.Camera_UI_Source.clip = camer_ui.UI_ButtonSound_Clip;
            camer_ui.Camera_UI_Source.Play();

            // Both volume and pitch get ±0.2, the same jitter as most one-shot sounds.
            camer_ui.Camera_UI_Source.volume = camer_ui.UI_Volume_Button + Random.Range(

                                      -0.2f,

                                      0.2f); ;

            camer_ui.Camera_UI_Source.pitch = camer_ui.UI_Pitch_Button + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //== Rabbit Speaker ==

    //토끼가 뛰어서 움직이는 소리
    public void Rabbit_RunSound()
    {
        // All rabbit sounds share one source. The run sound is the only looping one, and it keeps
        // playing until Rabbit_RunStop is called or another rabbit sound replaces it.
        if (rabbit.Rabbit_Speaker != null &&
                    rabbit.Rabbit_RunSound_Clip != null)
        {
            if (rabbit.Rabbit_Source == null)
            {
                rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
            }

            rabbit.Rabbit_Source.clip = rabbit.Rabbit_RunSound_Clip;
            rabbit.Rabbit_Source.Play();

            // The run sound's volume and pitch are drawn once per call. A looping run keeps the
            // same values until it is restarted.
            rabbit.Rabbit_Source.volume = rabbit.Rabbit_Volume_RunSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            rabbit.Rabbit_Source.pitch = rabbit.Rabbit_Pitch_RunSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            // Loop is turned on after Play, and every other rabbit method turns it off again, so
            // any other rabbit sound ends the run loop by replacing its clip.
            rabbit.Rabbit_Source.loop = true;
        }
    }

    //토끼가 뛰는 소리 멈춤
    public void Rabbit_RunStop()
    {
        // A source not yet cached has played nothing, so there is nothing to stop.
        if (rabbit.Rabbit_Source != null)
        {
            // Stop halts whatever clip the rabbit source currently has, not only the run clip, so
            // calling it just after a die or turn sound cuts that sound off too.
            rabbit.Rabbit_Source.Stop();
        }
    }

    //토끼가 죽는 소리
    public void Rabbit_DieSound()
    {
        // The die sound keeps its Inspector volume and jitters pitch by ±0.1.
        if (rabbit.Rabbit_Speaker != null &&
                    rabbit.Rabbit_DieSound_Clip != null)
        {
            if (rabbit.Rabbit_Source == null)
            {
                rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
            }

            rabbit.Rabbit_Source.clip = rabbit.Rabbit_DieSound_Clip;
            rabbit.Rabbit_Source.Play();

            rabbit.Rabbit_Source.volume = rabbit.Rabbit_Volume_DieSound;

            rabbit.Rabbit_Source.pitch = rabbit.Rabbit_Pitch_DieSound + Random.Range(

                                      -0.1f,

                                      0.1f);

            // This clears any loop flag left by a previous run sound, so the die clip plays only
            // once.
            rabbit.Rabbit_Source.loop = false;
        }
    }

    //토끼가 회전하는 소리
    public void Rabbit_TurnSound()
    {
        // The turn sound applies a ±0.1 offset to both volume and pitch, a narrower spread than
        // the run sound.
        if (rabbit.Rabbit_Speaker != null &&
                    rabbit.Rabbit_TurnSound_Clip != null)
        {
            if (rabbit.Rabbit_Source == null)
            {
                rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
            }

            rabbit.Rabbit_Source.clip = rabbit.Rabbit_TurnSound_Clip;
            rabbit.Rabbit_Source.Play();

            rabbit.Rabbit_Source.volume = rabbit.Rabbit_Volume_TurnSound + Random.Range(

                                      -0.1f,

                                      0.1f);

            rabbit.Rabbit_Source.pitch = rabbit.Rabbit_Pitch_TurnSound + Random.Range(

                                      -0.1f,

                                      0.1f);

            // Loop is cleared for the same reason as in the die sound, so a turn during a run
            // plays once and does not loop.
            rabbit.Rabbit_Source.loop = false;
        }
    }

    //토끼가 구멍으로 빠지는 소리
    public void Rabbit_HoleFallSound()
    {
        // The hole-fall sound has no random offset: volume and pitch are exactly the Inspector
        // values.
        if (rabbit.Rabbit_Speaker != null &&
            rabbit.Rabbit_HoleFallSound_Clip != null)
        {
            if (rabbit.Rabbit_Source == null)
            {
                rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
            }

            rabbit.Rabbit_Source.clip = rabbit.Rabbit_HoleFallSound_Clip;
            rabbit.Rabbit_Source.Play();

            rabbit.Rabbit_Source.volume = rabbit.Rabbit_Volume_HoleFallSound;

            rabbit.Rabbit_Source.pitch = rabbit.Rabbit_Pitch_HoleFallSound;

            // Clearing loop here also ends a running loop, since the run clip has just been
            // replaced.
            rabbit.Rabbit_Source.loop = false;
        }
    }

    //토끼가 구멍에서 나오는 소리
    public void Rabbit_HoleOutSound()
    {
        // The hole-out sound also has fixed volume and pitch, plays once, and replaces any rabbit
        // sound in progress.
        if (rabbit.Rabbit_Speaker != null &&
                   rabbit.Rabbit_HoleOutSound_Clip != null)
        {
            if (rabbit.Rabbit_Source == null)
            {
                rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
            }

            rabbit.Rabbit_Source.clip = rabbit.Rabbit_HoleOutSound_Clip;
            rabbit.Rabbit_Source.Play();

            rabbit.Rabbit_Source.volume = rabbit.Rabbit_Volume_HoleOutSound;

            rabbit.Rabbit_Source.pitch = rabbit.Rabbit_Pitch_HoleOutSound;

            rabbit.Rabbit_Source.loop = false;
        }
    }


    //== Turtle Speaker ==

    //거북이가 이단베기 쓸 때 소리
    public void Turtle_AttackSound()
    {
        // The three turtle sounds share one source. The attack sound jitters both volume and pitch
        // by ±0.1.
        if (turtle.Turtle_Speaker != null &&
                    turtle.Turtle_AttackSound_Clip != null)
        {
            if (turtle.Turtle_Source == null)
            {
                turtle.Turtle_Source = turtle.Turtle_Speaker.GetComponent<AudioSource>();
            }

            turtle.Turtle_Source.clip = turtle.Turtle_AttackSound_Clip;
            turtle.Turtle_Source.Play();

            turtle.Turtle_Source.volume = turtle.Turtle_Volume_AttackSound + Random.Range(

                                      -0.1f,

                                      0.1f);

            turtle.Turtle_Source.pitch = turtle.Turtle_Pitch_AttackSound + Random.Range(

                                      -0.1f,

                                      0.1f);
        }
    }

    //거북이가 급습 쓸 때 소리
    public void Turtle_RushSound()
    {
        // The rush sound uses ±0.2 on volume and pitch and replaces any turtle sound that is still
        // playing.
        if (turtle.Turtle_Speaker != null &&
           turtle.Turtle_RushSound_Clip != null)
        {
            if (turtle.Turtle_Source == null)
            {
                turtle.Turtle_Source = turtle.Turtle_Speaker.GetComponent<AudioSource>();
            }

            turtle.Turtle_Source.clip = turtle.Turtle_RushSound_Clip;
            turtle.Turtle_Source.Play();

            turtle.Turtle_Source.volume = turtle.Turtle_Volume_RushSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            turtle.Turtle_Source.pitch = turtle.Turtle_Pitch_RushSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //거북이의 알 터질 때 소리
    public void Turtle_EggSound()
    {
        // The egg sound uses the same ±0.2 jitter on the shared turtle source.
        if (turtle.Turtle_Speaker != null &&
            turtle.Turtle_EggSound_Clip != null)
        {
            if (turtle.Turtle_Source == null)
            {
                turtle.Turtle_Source = turtle.Turtle_Speaker.GetComponent<AudioSource>();
            }

            turtle.Turtle_Source.clip = turtle.Turtle_EggSound_Clip;
            turtle.Turtle_Source.Play();

            turtle.Turtle_Source.volume = turtle.Turtle_Volume_EggSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            turtle.Turtle_Source.pitch = turtle.Turtle_Pitch_EggSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //== Seahorse Speaker ==

    //해마 회전 소리
    public void Seahorse_TurnSound()
    {
        // The seahorse source is fetched on every call rather than cached.
        if (seahorse.Seahorse_Speaker != null &&
                    seahorse.Seahorse_TurnSound_Clip != null)
        {
            seahorse.Seahorse_Source = seahorse.Seahorse_Speaker.GetComponent<AudioSource>();
            seahorse.Seahorse_Source.clip = seahorse.Seahorse_TurnSound_Clip;
            seahorse.Seahorse_Source.Play();

            // Only volume is jittered (±0.2); the pitch below is the fixed Inspector value.
            seahorse.Seahorse_Source.volume = seahorse.Seahorse_Volume_TurnSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            seahorse.Seahorse_Source.pitch = seahorse.Seahorse_Pitch_TurnSound;
        }
    }


    //== Octopus Speaker ==

    //문어 회전 소리
    public void Octopus_TurnSound()
    {
        // The two octopus sounds share one source, cached on first use. The turn sound jitters
        // volume and pitch by ±0.2.
        if (octopus.Octopus_Speaker != null &&
octopus.Octopus_TurnSound_Clip != null)
        {
            if (octopus.Octopus_Source == null)
            {
                octopus.Octopus_Source = octopus.Octopus_Speaker.GetComponent<AudioSource>();
            }

            octopus.Octopus_Source.clip = octopus.Octopus_TurnSound_Clip;
            octopus.Octopus_Source.Play();

            octopus.Octopus_Source.volume = octopus.Octopus_Volume_TurnSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            octopus.Octopus_Source.pitch = octopus.Octopus_Pitch_TurnSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //문어 잠수 소리
    public void Octopus_UpOutSound()
    {
        // The up-and-out sound replaces a turn sound still playing on the shared octopus source,
        // with the same ±0.2 jitter.
        if (octopus.Octopus_Speaker != null &&
    octopus.Octopus_UpOutSound_Clip != null)
        {
            if (octopus.Octopus_Source == null)
            {
                octopus.Octopus_Source = octopus.Octopus_Speaker.GetComponent<AudioSource>();
            }

            octopus.Octopus_Source.clip = octopus.Octopus_UpOutSound_Clip;
            octopus.Octopus_Source.Play();

            octopus.Octopus_Source.volume = octopus.Octopus_Volume_UpOutSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            octopus.Octopus_Source.pitch = octopus.Octopus_Pitch_UpOutSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //== Puffer Speaker ==

    //복어의 가시벽 나가는 소리
    public void Puffer_InflateSound()
    {
        // The two puffer sounds share one source, so the arrival sound below cuts off this inflate
        // sound if it is still playing.
        if (puffer.Puffer_Speaker != null &&
    puffer.Puffer_InflateSound_Clip != null)
        {
            if (puffer.Puffer_Source == null)
            {
                puffer.Puffer_Source = puffer.Puffer_Speaker.GetComponent<AudioSource>();
            }

            puffer.Puffer_Source.clip = puffer.Puffer_InflateSound_Clip;
            puffer.Puffer_Source.Play();

            puffer.Puffer_Source.volume = puffer.Puffer_Volume_InflateSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            puffer.Puffer_Source.pitch = puffer.Puffer_Pitch_InflateSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //복어의 가시벽 도착 후 소리
    public void Puffer_ThomSound()
    {
        // The puffer's second sound applies the same ±0.2 jitter on the shared puffer source.
        if (puffer.Puffer_Speaker != null &&
    puffer.Puffer_ThomSound_Clip != null)
        {
            if (puffer.Puffer_Source == null)
            {
                puffer.Puffer_Source = puffer.Puffer_Speaker.GetComponent<AudioSource>();
            }

            puffer.Puffer_Source.clip = puffer.Puffer_ThomSound_Clip;
            puffer.Puffer_Source.Play();

            puffer.Puffer_Source.volume = puffer.Puffer_Volume_ThomSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            puffer.Puffer_Source.pitch = puffer.Puffer_Pitch_ThomSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //== Shark Speaker ==

    //상어가 물었을 때 소리
    public void Shark_BiteSound()
    {
        // The shark has a single sound, so its source is used only for the bite, with ±0.2 on
        // volume and pitch.
        if (shark.Shark_Speaker != null &&
shark.Shark_BiteSound_Clip != null)
        {
            if (shark.Shark_Source == null)
            {
                shark.Shark_Source = shark.Shark_Speaker.GetComponent<AudioSource>();
            }

            shark.Shark_Source.clip = shark.Shark_BiteSound_Clip;
            shark.Shark_Source.Play();

            shark.Shark_Source.volume = shark.Shark_Volume_BiteSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            shark.Shark_Source.pitch = shark.Shark_Pitch_BiteSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }



    //== Dragon Speaker ==

    //보스(용) 공격할 때 소리
    public void Dragon_AttakSound()
    {
        // The two dragon sounds share one source. This one reads its pitch from
        // Dragon_Pitch_AttakSound.
        if (dragon.Dragon_Speaker != null &&
    dragon.Dragon_AttackSound_Clip != null)
        {
            if (dragon.Dragon_Source == null)
            {
                dragon.Dragon_Source = dragon.Dragon_Speaker.GetComponent<AudioSource>();
            }

            dragon.Dragon_Source.clip = dragon.Dragon_AttackSound_Clip;
            dragon.Dragon_Source.Play();

            dragon.Dragon_Source.volume = dragon.Dragon_Volume_AttackSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            dragon.Dragon_Source.pitch = dragon.Dragon_Pitch_AttakSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }

    //보스(용) 기침 하면서 불 내보내는 소리
    public void Dragon_NasalSound()
    {
        // The dragon's second sound replaces an attack sound still playing on the shared dragon
        // source, with ±0.2 jitter.
        if (dragon.Dragon_Speaker != null &&
dragon.Dragon_NasalSound_Clip != null)
        {
            if (dragon.Dragon_Source == null)
            {
                dragon.Dragon_Source = dragon.Dragon_Speaker.GetComponent<AudioSource>();
            }

            dragon.Dragon_Source.clip = dragon.Dragon_NasalSound_Clip;
            dragon.Dragon_Source.Play();

            dragon.Dragon_Source.volume = dragon.Dragon_Volume_NasalSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            dragon.Dragon_Source.pitch = dragon.Dragon_Pitch_NasalSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }


    //== Boss Speaker == (이생행동을 위한 특수 연출)

    //보스(용)이 식당 밖으로 나가서 지진 만드는 소리
    public void Boss_EarthquakeSound()
    {
        // The earthquake sound uses the Boss group's own source, cached on first use, with ±0.2 on
        // volume and pitch.
        if (boss.Boss_Speaker != null &&
boss.Boss_EarthquakeSound_Clip != null)
        {
            if (boss.Boss_Source == null)
            {
                boss.Boss_Source = boss.Boss_Speaker.GetComponent<AudioSource>();
            }

            boss.Boss_Source.clip = boss.Boss_EarthquakeSound_Clip;
            boss.Boss_Source.Play();

            boss.Boss_Source.volume = boss.Boss_Volume_EarthquakeSound + Random.Range(

                                      -0.2f,

                                      0.2f);

            boss.Boss_Source.pitch = boss.Boss_Pitch_EarthquakeSound + Random.Range(

                                      -0.2f,

                                      0.2f);
        }
    }



    #region SoundMuteOnOff


    /// <summary>
    /// The methods first cache every group's source and then mute each one. The mute flag stays on
    /// the AudioSource, so sounds started later stay silent until SoundMuteOff. A group speaker
    /// left unassigned is skipped.
    /// </summary>
    public void SoundMuteOn() //모든 사운드들을 뮤트 온
    {
        // SoloSound is muted first. Its source is fetched again on each call and is not otherwise
        // used by this class.
        if (SoloSound != null)
        {
            SoloSoundSource = SoloSound.GetComponent<AudioSource>();
            SoloSoundSource.mute = true;
        }

        // Caching here fills the same field that the lazily caching play methods read, so those
        // methods pick up this already-muted source instead of fetching a fresh reference. Methods
        // that refetch on every call get the same component back, so the mute applies to them too.
        if (button.Button_Source == null && button.Button_Speaker != null)
        {
            button.Button_Source = button.Button_Speaker.GetComponent<AudioSource>();
        }

        if (door_wall.Door_Wall_Source == null && door_wall.Door_Wall_Speaker != null)
        {
            door_wall.Door_Wall_Source = door_wall.Door_Wall_Speaker.GetComponent<AudioSource>();
        }

        // This caches the music source even when no music has played yet, so Main_BGM_Sound later
        // finds it already set.
        if (main_bgm.Main_BGM_Source == null && main_bgm.Main_BGM_Speaker != null)
        {
            main_bgm.Main_BGM_Source = main_bgm.Main_BGM_Speaker.GetComponent<AudioSource>();
        }

        if (boss_bgm.Boss_BGM_Source == null && boss_bgm.Boss_BGM_Speaker != null)
        {
            boss_bgm.Boss_BGM_Source = boss_bgm.Boss_BGM_Speaker.GetComponent<AudioSource>();
        }


        if (stage.Stage_Source == null && stage.Stage_Speaker != null)
        {
            stage.Stage_Source = stage.Stage_Speaker.GetComponent<AudioSource>();
        }


        if (bubble.Bubble_Source == null && bubble.Bubble_Speaker != null)
        {
            bubble.Bubble_Source = bubble.Bubble_Speaker.GetComponent<AudioSource>();
        }

        if (camer_ui.Camera_UI_Source == null && camer_ui.Camera_UI_Speaker != null)
        {
            camer_ui.Camera_UI_Source = camer_ui.Camera_UI_Speaker.GetComponent<AudioSource>();
        }


        if (rabbit.Rabbit_Source == null && rabbit.Rabbit_Speaker != null)
        {
            rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
        }

        if (turtle.Turtle_Source == null && turtle.Turtle_Speaker != null)
        {
            turtle.Turtle_Source = turtle.Turtle_Speaker.GetComponent<AudioSource>();
        }

        if (seahorse.Seahorse_Source == null && seahorse.Seahorse_Speaker != null)
        {
            seahorse.Seahorse_Source = seahorse.Seahorse_Speaker.GetComponent<AudioSource>();
        }

        if (octopus.Octopus_Source == null && octopus.Octopus_Speaker != null)
        {
            octopus.Octopus_Source = octopus.Octopus_Speaker.GetComponent<AudioSource>();
        }

        if (puffer.Puffer_Source == null && puffer.Puffer_Speaker != null)
        {
            puffer.Puffer_Source = puffer.Puffer_Speaker.GetComponent<AudioSource>();
        }

        if (shark.Shark_Source == null && shark.Shark_Speaker != null)
        {
            shark.Shark_Source = shark.Shark_Speaker.GetComponent<AudioSource>();
        }

        if (dragon.Dragon_Source == null && dragon.Dragon_Speaker != null)
        {
            dragon.Dragon_Source = dragon.Dragon_Speaker.GetComponent<AudioSource>();
        }

        if (boss.Boss_Source == null && boss.Boss_Speaker != null)
        {
            boss.Boss_Source = boss.Boss_Speaker.GetComponent<AudioSource>();
        }


        // The mute pass runs only after every group has been cached, so a single call covers all
        // groups that have a speaker.
        if (button.Button_Source != null)
        {
            button.Button_Source.mute = true;
        }

        if (door_wall.Door_Wall_Source != null)
        {
            door_wall.Door_Wall_Source.mute = true;
        }

        // Muting does not pause the music. It keeps advancing silently and is heard again from its
        // current point after SoundMuteOff.
        if (main_bgm.Main_BGM_Source != null)
        {
            main_bgm.Main_BGM_Source.mute = true;
        }

        if (boss_bgm.Boss_BGM_Source != null)
        {
            boss_bgm.Boss_BGM_Source.mute = true;
        }

        if (stage.Stage_Source != null)
        {
            stage.Stage_Source.mute = true;
        }


        if (bubble.Bubble_Source != null)
        {
            bubble.Bubble_Source.mute = true;
        }

        // The camera and UI source is cached above, so it is muted even if neither camera nor UI
        // sound has played yet.
        if (camer_ui.Camera_UI_Source != null)
        {
            camer_ui.Camera_UI_Source.mute = true;
        }


        if (rabbit.Rabbit_Source != null)
        {
            rabbit.Rabbit_Source.mute = true;
        }

        if (turtle.Turtle_Source != null)
        {
            turtle.Turtle_Source.mute = true;
        }

        if (seahorse.Seahorse_Source != null)
        {
            seahorse.Seahorse_Source.mute = true;
        }

        if (octopus.Octopus_Source != null)
        {
            octopus.Octopus_Source.mute = true;
        }

        if (puffer.Puffer_Source != null)
        {
            puffer.Puffer_Source.mute = true;
        }

        if (shark.Shark_Source != null)
        {
            shark.Shark_Source.mute = true;
        }

        if (dragon.Dragon_Source != null)
        {
            dragon.Dragon_Source.mute = true;
        }

        if (boss.Boss_Source != null)
        {
            boss.Boss_Source.mute = true;
        }
    }

    /// <summary>
    /// This mirrors SoundMuteOn step for step, except that it leaves the camera and UI source
    /// uncached: a source not yet cached was never muted.
    /// </summary>
    public void SoundMuteOff()//모든 사운드들을 뮤트 오프
    {
        // SoloSound is unmuted the same way it was muted, by fetching its source again.
        if (SoloSound != null)
        {
            SoloSoundSource = SoloSound.GetComponent<AudioSource>();
            SoloSoundSource.mute = false;
        }

        // Caching here as well means SoundMuteOff also works when called before SoundMuteOn or
        // before any sound has played; the flags are simply set to false.
        if (button.Button_Source == null && button.Button_Speaker != null)
        {
            button.Button_Source = button.Button_Speaker.GetComponent<AudioSource>();
        }

        if (door_wall.Door_Wall_Source == null && door_wall.Door_Wall_Speaker != null)
        {
            door_wall.Door_Wall_Source = door_wall.Door_Wall_Speaker.GetComponent<AudioSource>();
        }

        if (main_bgm.Main_BGM_Source == null && main_bgm.Main_BGM_Speaker != null)
        {
            main_bgm.Main_BGM_Source = main_bgm.Main_BGM_Speaker.GetComponent<AudioSource>();
        }

        if (boss_bgm.Boss_BGM_Source == null && boss_bgm.Boss_BGM_Speaker != null)
        {
            boss_bgm.Boss_BGM_Source = boss_bgm.Boss_BGM_Speaker.GetComponent<AudioSource>();
        }


        if (stage.Stage_Source == null && stage.Stage_Speaker != null)
        {
            stage.Stage_Source = stage.Stage_Speaker.GetComponent<AudioSource>();
        }


        if (bubble.Bubble_Source == null && bubble.Bubble_Speaker != null)
        {
            bubble.Bubble_Source = bubble.Bubble_Speaker.GetComponent<AudioSource>();
        }


        if (rabbit.Rabbit_Source == null && rabbit.Rabbit_Speaker != null)
        {
            rabbit.Rabbit_Source = rabbit.Rabbit_Speaker.GetComponent<AudioSource>();
        }

        if (turtle.Turtle_Source == null && turtle.Turtle_Speaker != null)
        {
            turtle.Turtle_Source = turtle.Turtle_Speaker.GetComponent<AudioSource>();
        }

        if (seahorse.Seahorse_Source == null && seahorse.Seahorse_Speaker != null)
        {
            seahorse.Seahorse_Source = seahorse.Seahorse_Speaker.GetComponent<AudioSource>();
        }

        if (octopus.Octopus_Source == null && octopus.Octopus_Speaker != null)
        {
            octopus.Octopus_Source = octopus.Octopus_Speaker.GetComponent<AudioSource>();
        }

        if (puffer.Puffer_Source == null && puffer.Puffer_Speaker != null)
        {
            puffer.Puffer_Source = puffer.Puffer_Speaker.GetComponent<AudioSource>();
        }

        if (shark.Shark_Source == null && shark.Shark_Speaker != null)
        {
            shark.Shark_Source = shark.Shark_Speaker.GetComponent<AudioSource>();
        }

        if (dragon.Dragon_Source == null && dragon.Dragon_Speaker != null)
        {
            dragon.Dragon_Source = dragon.Dragon_Speaker.GetComponent<AudioSource>();
        }

        if (boss.Boss_Source == null && boss.Boss_Speaker != null)
        {
            boss.Boss_Source = boss.Boss_Speaker.GetComponent<AudioSource>();
        }


        if (button.Button_Source != null)
        {
            button.Button_Source.mute = false;
        }

        if (door_wall.Door_Wall_Source != null)
        {
            door_wall.Door_Wall_Source.mute = false;
        }

        if (main_bgm.Main_BGM_Source != null)
        {
            main_bgm.Main_BGM_Source.mute = false;
        }

        if (boss_bgm.Boss_BGM_Source != null)
        {
            boss_bgm.Boss_BGM_Source.mute = false;
        }

        if (stage.Stage_Source != null)
        {
            stage.Stage_Source.mute = false;
        }


        if (bubble.Bubble_Source != null)
        {
            bubble.Bubble_Source.mute = false;
        }

        // Camera_CameraChangeSound writes this field on every call, so once it has run, the field
        // is set and is unmuted here even without a caching step.
        if (camer_ui.Camera_UI_Source != null)
        {
            camer_ui.Camera_UI_Source.mute = false;
        }


        if (rabbit.Rabbit_Source != null)
        {
            rabbit.Rabbit_Source.mute = false;
        }

        if (turtle.Turtle_Source != null)
        {
            turtle.Turtle_Source.mute = false;
        }

        if (seahorse.Seahorse_Source != null)
        {
            seahorse.Seahorse_Source.mute = false;
        }

        if (octopus.Octopus_Source != null)
        {
            octopus.Octopus_Source.mute = false;
        }

        if (puffer.Puffer_Source != null)
        {
            puffer.Puffer_Source.mute = false;
        }

        if (shark.Shark_Source != null)
        {
            shark.Shark_Source.mute = false;
        }

        if (dragon.Dragon_Source != null)
        {
            dragon.Dragon_Source.mute = false;
        }

        if (boss.Boss_Source != null)
        {
            boss.Boss_Source.mute = false;
        }
    }
    #endregion





    #region Struct
    /// <summary>
    /// Serializable lets Unity show this struct in the component's Inspector and save its values
    /// with the scene.
    /// </summary>
    [System.Serializable]

    public struct Buttons
    {
        /// <summary>
        /// Assigning the speaker is enough. The AudioSource is taken from it on first use, but a
        /// source set directly in the Inspector is used as-is by the methods that cache lazily.
        /// </summary>
        public GameObject Button_Speaker;
        /// <summary>
        /// This is shared by all four button sounds and written back by them, so it holds whichever
        /// source was last fetched.
        /// </summary>
        public AudioSource Button_Source;

        public AudioClip Button_PushSound_Clip; //버튼을 누를 때
        /// <summary>
        /// Range limits only the Inspector slider. The play methods add random offsets afterwards,
        /// so the value that reaches the source can fall outside 0..1 before AudioSource clamps it.
        /// </summary>
        [Range(0.0f, 1f)]
        public float Button_Volume_PushSound; //버튼을 누를 때 음량
        /// <summary>
        /// The pitch slider spans -3 to 3. A negative pitch plays the clip backwards, and the
        /// random offset can push a value near 0 below it.
        /// </summary>
        [Range(-3.0f, 3.0f)]
        public float Button_Pitch_PushSound; //버튼을 누를 때 피치


        public AudioClip Button_ComeUpSound_Clip; //버튼이 올라올 때
        [Range(0.0f, 1f)]
        public float Button_Volume_ComeUpSound; //버튼이 올라올 때 음량
        [Range(-3.0f, 3.0f)]
        public float Button_Pitch_ComeUpSound; //버튼이 올라올 때 피치


        public AudioClip Button_GenerateSound_Clip; //버튼이 생겨날 때
        [Range(0.0f, 1f)]
        public float Button_Volume_GenerateSound; //버튼이 생겨날 때 음량
        [Range(-3.0f, 3.0f)]
        public float Button_Pitch_GenerateSound; //버튼이 생겨날 때 피치


        /// <summary>
        /// PushSound and FailSound keep their volume fixed when played, so their volume sliders set
        /// the exact level heard.
        /// </summary>
        public AudioClip Button_FailSound_Clip; //버튼 눌렀을 때 누르지 못 할 때
        [Range(0.0f, 1f)]
        public float Button_Volume_FailSound; //버튼 눌렀을 때 누르지 못 할 때 음량
        [Range(-3.0f, 3.0f)]
        public float Button_Pitch_FailSound; //버튼 눌렀을 때 누르지 못 할 때 피치
    }

    [System.Serializable]
    public struct Door_Wall
    {
        public GameObject Door_Wall_Speaker;
        /// <summary>
        /// This one source is shared by the two door sounds and the two wall sounds, so only one of
        /// them is heard at a time.
        /// </summary>
        public AudioSource Door_Wall_Source;

        public AudioClip Door_SlideSound_Clip; //문이 슬라이드될 때
        [Range(0.0f, 1f)]
        public float Door_Volume_SlideSound; //문이 슬라이드될 때 음량
        [Range(-3.0f, 3.0f)]
        public float Door_Pitch_SlideSound; //문이 슬라이드될 때 피치


        public AudioClip Door_DominoSound_Clip; //문이 넘어갈 때
        [Range(0.0f, 1f)]
        public float Door_Volume_DominoSound; //문이 넘어갈 때 음량
        [Range(-3.0f, 3.0f)]
        public float Door_Pitch_DominoSound; //문이 넘어갈 때 피치


        /// <summary>
        /// The wall rising and wall slide volumes are used unchanged, while the door volumes get
        /// ±0.2 added.
        /// </summary>
        public AudioClip Wall_WallUpSound_Clip; //벽이 올라올 때
        [Range(0.0f, 1f)]
        public float Wall_Volume_WallUpSound; //벽이 올라올 때 음량
        [Range(-3.0f, 3.0f)]
        public float Wall_Pitch_WallUpSound; //벽이 올라올 때 피치

        public AudioClip Wall_WallSlideSound_Clip; //벽이 슬라이드될 때
        [Range(0.0f, 1f)]
        public float Wall_Volume_WallSlideSound; //벽이 슬라이드될 때 음량
        [Range(-3.0f, 3.0f)]
        public float Wall_Pitch_WallSlideSound; //벽이 슬라이드될 때 피치
    }



    [System.Serializable]
    public struct Main_BGM
    {
        public GameObject Main_BGM_Speaker;
        /// <summary>
        /// The game music and the title music both play through this source, and
        /// Main_BGM_Sound_Pause pauses it when it holds either clip.
        /// </summary>
        public AudioSource Main_BGM_Source;


        public AudioClip Main_BGM_Sound_Clip; //메인 게임 진행(로비) BGM
        [Range(0.0f, 1f)]
        public float Main_BGM_Volume_Sound; //메인 게임 진행(로비) BGM 음량
        [Range(-3.0f, 3.0f)]
        public float Main_BGM_Pitch_Sound; //메인 게임 진행(로비) BGM 피치

        public AudioClip MainScene_BGM_Sound_Clip; //타이틀 씬 BGM
        [Range(0.0f, 1f)]
        public float MainScene_BGM_Volume_Sound; //타이틀 씬 BGM 음량
        /// <summary>
        /// This slider starts at 0, unlike the other pitch sliders, so the title music cannot be
        /// given a negative pitch from the Inspector.
        /// </summary>
        [Range(0.0f, 3.0f)]
        public float MainScene_BGM_Pitch_Sound; //타이틀 씬 BGM 피치

    }

    [System.Serializable]
    public struct Boss_BGM
    {
        public GameObject Boss_BGM_Speaker;
        /// <summary>
        /// This source is separate from the main music source, which lets BGM_Change fade one out
        /// while the other fades in.
        /// </summary>
        public AudioSource Boss_BGM_Source;

        public AudioClip Boss_BGM_Sound_Clip; //보스전 BGM
        [Range(0.0f, 1f)]
        public float Boss_BGM_Volume_Sound; //보스전 음량
        [Range(-3.0f, 3.0f)]
        public float Boss_BGM_Pitch_Sound; //보스전 피치
    }

    [System.Serializable]
    public struct Stage
    {
        public GameObject Stage_Speaker;
        /// <summary>
        /// This is shared by the clear, failure, starting-signal and wrong-answer sounds.
        /// </summary>
        public AudioSource Stage_Source;

        public AudioClip Stage_ClearSound_Clip; //스테이지 클리어 시 나는 소리
        [Range(0.0f, 1f)]
        public float Stage_Volume_ClearSound; //스테이지 클리어 시 나는 음량
        [Range(-3.0f, 3.0f)]
        public float Stage_Pitch_ClearSound; //스테이지 클리어 시 나는 피치

        public AudioClip Stage_FailedSound_Clip;//스테이지 클리어 실패했을 때 나는 소리
        [Range(0.0f, 1f)]
        public float Stage_Volume_FailedSound; //스테이지 클리어 실패했을 때 나는 음량
        [Range(-3.0f, 3.0f)]
        public float Stage_Pitch_FailedSound; //스테이지 클리어 실패했을 때 나는 피치


        /// <summary>
        /// The starting signal is the only stage sound played without any random offset.
        /// </summary>
        public AudioClip Stage_StartingSigna_Sound_Clip; //스테이지 클리어 시작 시 나는 소리
        [Range(0.0f, 1f)]
        public float Stage_Volume_StartingSigna; //스테이지 클리어 시작 시 나는 음량
        [Range(-3.0f, 3.0f)]
        public float Stage_Pitch_StartingSigna; //스테이지 클리어 시작 시 나는 피치


        public AudioClip Stage_Wrong_Sound_Clip; //스테이지 클리어 시 틀린 대답을 했을 때 나는 소리
        [Range(0.0f, 1f)]
        public float Stage_Volume_WrongSound; //스테이지 클리어 시 틀린 대답을 했을 때 나는 음량
        /// <summary>
        /// The wrong-answer pitch is only ever lowered, by up to 0.3, when played.
        /// </summary>
        [Range(-3.0f, 3.0f)]
        public float Stage_Pitch_WrongSound; //스테이지 클리어 시 틀린 대답을 했을 때 나는 피치


    }

    [System.Serializable]
    public struct Bubble
    {
        public GameObject Bubble_Speaker;
        /// <summary>
        /// Bubble_BubbleSound overwrites this on every call, so a value set in the Inspector is
        /// replaced by the speaker's component.
        /// </summary>
        public AudioSource Bubble_Source;

        public AudioClip Bubble_BubbleSound_Clip;//바다 진행할 때 숨소리
        [Range(0.0f, 1f)]
        public float Bubble_Volume_BubbleSound;
        [Range(-3.0f, 3.0f)]
        public float Bubble_Pitch_BubbleSound;
    }

    [System.Serializable]
    public struct Camera_UI
    {
        public GameObject Camera_UI_Speaker;
        /// <summary>
        /// The camera-change method overwrites this on every call, while the UI button method
        /// caches it.
        /// </summary>
        public AudioSource Camera_UI_Source;

        public AudioClip Camera_CameraChangeSound_Clip;
        [Range(0.0f, 1f)]
        public float Camera_Volume_CameraChange;
        [Range(-3.0f, 3.0f)]
        public float Camera_Pitch_CameraChange;

        public AudioClip UI_ButtonSound_Clip; 
        [Range(0.0f, 1f)]
        public float UI_Volume_Button;
        [Range(-3.0f, 3.0f)]
        public float UI_Pitch_Button;
    }

    [System.Serializable]
    public struct Rabbit
    {
        public GameObject Rabbit_Speaker;
        /// <summary>
        /// The loop flag on this source is set by the run sound and cleared by every other rabbit
        /// sound, so it reflects whichever rabbit sound played last.
        /// </summary>
        public AudioSource Rabbit_Source;

        /// <summary>
        /// This is the only rabbit clip that loops, and Rabbit_RunStop stops it.
        /// </summary>
        public AudioClip Rabbit_RunSound_Clip;
        [Range(0.0f, 1f)]
        public float Rabbit_Volume_RunSound;
        [Range(-3.0f, 3.0f)]
        public float Rabbit_Pitch_RunSound;


        public AudioClip Rabbit_DieSound_Clip;
        [Range(0.0f, 1f)]
        public float Rabbit_Volume_DieSound;
        [Range(-3.0f, 3.0f)]
        public float Rabbit_Pitch_DieSound;


        public AudioClip Rabbit_TurnSound_Clip;
        [Range(0.0f, 1f)]
        public float Rabbit_Volume_TurnSound;
        [Range(-3.0f, 3.0f)]
        public float Rabbit_Pitch_TurnSound;


        /// <summary>
        /// The hole-fall and hole-out sounds are played with no random offset, so these values are
        /// heard exactly.
        /// </summary>
        public AudioClip Rabbit_HoleFallSound_Clip;
        [Range(0.0f, 1f)]
        public float Rabbit_Volume_HoleFallSound;
        [Range(-3.0f, 3.0f)]
        public float Rabbit_Pitch_HoleFallSound;

        public AudioClip Rabbit_HoleOutSound_Clip;
        [Range(0.0f, 1f)]
        public float Rabbit_Volume_HoleOutSound;
        [Range(-3.0f, 3.0f)]
        public float Rabbit_Pitch_HoleOutSound;
    }

    [System.Serializable]
    public struct Turtle
    {
        public GameObject Turtle_Speaker;
        /// <summary>
        /// Shared by the three turtle sounds; the attack sound uses a ±0.1 jitter and the other two
        /// use ±0.2.
        /// </summary>
        public AudioSource Turtle_Source;

        public AudioClip Turtle_AttackSound_Clip;
        [Range(0.0f, 1f)]
        public float Turtle_Volume_AttackSound;
        [Range(-3.0f, 3.0f)]
        public float Turtle_Pitch_AttackSound;


        public AudioClip Turtle_RushSound_Clip;
        [Range(0.0f, 1f)]
        public float Turtle_Volume_RushSound;
        [Range(-3.0f, 3.0f)]
        public float Turtle_Pitch_RushSound;


        public AudioClip Turtle_EggSound_Clip;
        [Range(0.0f, 1f)]
        public float Turtle_Volume_EggSound;
        [Range(-3.0f, 3.0f)]
        public float Turtle_Pitch_EggSound;
    }

    [System.Serializable]
    public struct Seahorse
    {
        public GameObject Seahorse_Speaker;
        /// <summary>
        /// Seahorse_TurnSound refetches this on every call, so it does not act as a cache.
        /// </summary>
        public AudioSource Seahorse_Source;

        public AudioClip Seahorse_TurnSound_Clip;
        [Range(0.0f, 1f)]
        public float Seahorse_Volume_TurnSound;
        /// <summary>
        /// The seahorse pitch is used unchanged, while its volume gets ±0.2.
        /// </summary>
        [Range(-3.0f, 3.0f)]
        public float Seahorse_Pitch_TurnSound;
    }

    [System.Serializable]
    public struct Octopus
    {
        public GameObject Octopus_Speaker;
        /// <summary>
        /// Shared by the two octopus sounds and cached on first use.
        /// </summary>
        public AudioSource Octopus_Source;

        public AudioClip Octopus_TurnSound_Clip;
        [Range(0.0f, 1f)]
        public float Octopus_Volume_TurnSound;
        [Range(-3.0f, 3.0f)]
        public float Octopus_Pitch_TurnSound;


        public AudioClip Octopus_UpOutSound_Clip;
        [Range(0.0f, 1f)]
        public float Octopus_Volume_UpOutSound;
        [Range(-3.0f, 3.0f)]
        public float Octopus_Pitch_UpOutSound;
    }

    [System.Serializable]
    public struct Puffer
    {
        public GameObject Puffer_Speaker;
        /// <summary>
        /// Shared by the two puffer sounds and cached on first use.
        /// </summary>
        public AudioSource Puffer_Source;

        public AudioClip Puffer_InflateSound_Clip;
        [Range(0.0f, 1f)]
        public float Puffer_Volume_InflateSound;
        [Range(-3.0f, 3.0f)]
        public float Puffer_Pitch_InflateSound;


        public AudioClip Puffer_ThomSound_Clip;
        [Range(0.0f, 1f)]
        public float Puffer_Volume_ThomSound;
        [Range(-3.0f, 3.0f)]
        public float Puffer_Pitch_ThomSound;
    }

    [System.Serializable]
    public struct Shark
    {
        public GameObject Shark_Speaker;
        /// <summary>
        /// Used only by the bite sound and cached on first use.
        /// </summary>
        public AudioSource Shark_Source;

        public AudioClip Shark_BiteSound_Clip;
        [Range(0.0f, 1f)]
        public float Shark_Volume_BiteSound;
        [Range(-3.0f, 3.0f)]
        public float Shark_Pitch_BiteSound;
    }

    [System.Serializable]
    public struct Dragon
    {
        public GameObject Dragon_Speaker;
        /// <summary>
        /// Shared by the two dragon sounds and cached on first use.
        /// </summary>
        public AudioSource Dragon_Source;

        public AudioClip Dragon_AttackSound_Clip;
        [Range(0.0f, 1f)]
        public float Dragon_Volume_AttackSound;
        /// <summary>
        /// Dragon_AttakSound reads this field for its pitch.
        /// </summary>
        [Range(-3.0f, 3.0f)]
        public float Dragon_Pitch_AttakSound;


        public AudioClip Dragon_NasalSound_Clip;
        [Range(0.0f, 1f)]
        public float Dragon_Volume_NasalSound;
        [Range(-3.0f, 3.0f)]
        public float Dragon_Pitch_NasalSound;
    }


    [System.Serializable]
    public struct Boss
    {
        public GameObject Boss_Speaker;
        /// <summary>
        /// This is separate from Boss_BGM_Source, so the earthquake sound does not replace the boss
        /// music unless both speakers point at the same object.
        /// </summary>
        public AudioSource Boss_Source;

        public AudioClip Boss_EarthquakeSound_Clip;
        [Range(0.0f, 1f)]
        public float Boss_Volume_EarthquakeSound;
        [Range(-3.0f, 3.0f)]
        public float Boss_Pitch_EarthquakeSound;
    }

    #endregion
}
