/*
 * Builds a floor, the sound manager, the rabbit and a stage whose first point is the start and
 * whose second, four units along x, is a clear trigger. It then steps frames until
 * Game_UI.Input_Stop is true, printing a signal's name whenever that signal is active and differs
 * from the last name printed. Next it swipes from (100, 100) to (300, 120) and steps up to 60
 * frames, printing the rabbit state on every tenth frame and stopping early once PracticeStage is
 * no longer 1. One more step runs before it prints the stage, the saved BastLevel and whether the
 * stage source is playing a clip named Stage_ClearSound_Clip.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine for the opening of the first level: the countdown, a swipe right, the run into the clear trigger.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneManager.NewScene();
        Application.loadedLevelName = "Rabbit";
        Level.Floor(-1, 6, -1, 1);
        SoundManager sound = Level.Sound();
        MMove rabbit = Level.Rabbit(sound, new Vector3(0, 0.5f, 0));
        StageRabbitPos stage = Level.Stage(sound, rabbit, new Vector3(0, 0.5f, 0), new Vector3(4, 0.5f, 0));
        StageRabbitPos.PracticeStage = 1;
        Game_UI ui = stage.Ui;
        Transform body = rabbit.rabbit.transform;

        string shown = null;
        Level.StepUntil(() =>
        {
            foreach (GameObject signal in new[] { ui.Signal_3, ui.Signal_2, ui.Signal_1, ui.Signal_Start })
                if (signal.activeSelf && signal.name != shown) Console.WriteLine("countdown: " + (shown = signal.name));
            return Game_UI.Input_Stop;
        });
        Console.WriteLine("countdown over: time scale " + Time.timeScale + ", input allowed " + Game_UI.Input_Stop);

        Level.Swipe(new Vector3(100, 100, 0), new Vector3(300, 120, 0));
        Console.WriteLine("swipe right");
        for (int frame = 0; frame < 60 && StageRabbitPos.PracticeStage == 1; frame++)
        {
            SceneManager.Step();
            if (frame % 10 == 0) Console.WriteLine("rabbit " + MMove.state + " at " + body.position);
        }
        SceneManager.Step();
        Console.WriteLine("clear: stage " + StageRabbitPos.PracticeStage + ", BastLevel saved " + PlayerPrefs.GetInt("BastLevel")
            + ", clear sound playing " + (sound.stage.Stage_Source.clip.name == "Stage_ClearSound_Clip" && sound.stage.Stage_Source.isPlaying));
    }
}
