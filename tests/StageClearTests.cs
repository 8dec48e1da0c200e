/*
 * Plays through the first stage. It builds a floor, the sound, the rabbit and a stage whose second
 * point is 4 units to the right, then waits out the countdown and swipes right. The rabbit must
 * reach that point and raise the stage to 2, saving 2 as both the clear level and BastLevel.
 */
using UnityEngine;
using Xunit;

public class StageClearTests : Scene
{
    [Fact]
    public void CountdownThenSwipeRightClearsTheFirstStage()
    {
        Level.Floor(-1, 6, -1, 1);
        SoundManager sound = Level.Sound();
        MMove rabbit = Level.Rabbit(sound, new Vector3(0, 0.5f, 0));
        StageRabbitPos stage = Level.Stage(sound, rabbit, new Vector3(0, 0.5f, 0), new Vector3(4, 0.5f, 0));
        StageRabbitPos.PracticeStage = 1;
        Game_UI.Input_Stop = false;

        Assert.True(Level.StepUntil(() => Game_UI.Input_Stop));
        Assert.Equal(1, Time.timeScale);

        Level.Swipe(new Vector3(100, 100, 0), new Vector3(300, 120, 0));
        Assert.True(Level.StepUntil(() => StageRabbitPos.PracticeStage == 2, 120));
        Steps(1);
        Assert.Equal(2, stage.saveDate.ClearLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("BastLevel"));
        Assert.True(rabbit.rabbit.transform.position.x > 2.9f);
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.exceptionCount);
    }
}
