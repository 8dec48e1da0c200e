/*
 * Places the Rabbit at the start point of the chosen stage within its scene. It tracks that
 * stage's ClearTrigger and moves to the next trigger each time one fires. It also fades the music
 * to the boss track for stages 10, 20 and 30, and plays a bubble sound every 10 s.
 */
using UnityEngine;

public class StageRabbitPos : MonoBehaviour {

	int StagePosNum;
	public static int PracticeStage;
	public SaveDate saveDate;
	public GameObject[] StartPos;
	public GameObject Rabbit;
	public ClearTrigger clearTrigger;
	public CameraTest camera;
	public GameObject UI_Clear;
	public GameObject UI_Stop_icon;
	public bool Next_Pos;
	public SoundManager sound;
	bool Boss_BGM_Change;
	float Boss_BGM_Max_Volume;

	public Game_UI Ui;

	float Bubble_time;
	public static bool Change_Sound_OnOff;


	// Use this for initialization
	void Start () {
		Next_Pos = false;
		UI_Clear.SetActive(false);
		UI_Stop_icon.SetActive(false);
		Boss_BGM_Max_Volume = sound.boss_bgm.Boss_BGM_Volume_Sound;
		// Boss stages start with the main track muted; all other stages mute the boss track. The
		// boss volume is saved first so the later fade knows its target.
		switch(PracticeStage){
		case 10:
		case 20:
		case 30:
			sound.main_bgm.Main_BGM_Volume_Sound = 0f;
			break;
		default:
			sound.boss_bgm.Boss_BGM_Volume_Sound = 0f;
			break;
		}

		StagePosNum = PracticeStage;
		// Turns the global stage into a 1-based slot within its scene. For example, 12 becomes 2,
		// 16 becomes 1, 25 becomes 5, and stages 1 to 10 stay unchanged.
		if (10 < StagePosNum && StagePosNum < 16) {
			StagePosNum = StagePosNum - 10;
		}
		else if (16 <= StagePosNum && StagePosNum < 21) {
			StagePosNum = StagePosNum - 15;
		}
		else if (20 < StagePosNum && StagePosNum < 26) {
			StagePosNum = StagePosNum - 20;
		}
		else if (26 <= StagePosNum && StagePosNum <= 30) {
			StagePosNum = StagePosNum - 25;
		}

		// The Rabbit starts at the slot's own point, for example StartPos[1] for stage 12. The
		// clear trigger is taken from the next element, StartPos[2].
		Rabbit.transform.position = StartPos[StagePosNum -1].transform.position;
		if (StartPos[StagePosNum] != null) {
			clearTrigger = StartPos[StagePosNum].GetComponent<ClearTrigger>();
		}
		camera.Map_Entrance_Num = StagePosNum - 1;
		camera.Map_Eixt_Num = StagePosNum - 1;
		camera.Map_Center_Num = StagePosNum - 1;
		Bubble_time = 0;
		Boss_BGM_Change = false;
		Ui.Starting = 0.0f;
		// This freezes scaled time, and Time.deltaTime is then 0. So Bubble_time does not advance
		// until timeScale is raised again.
		Time.timeScale = 0;
		Change_Sound_OnOff = true;
	}
	
	// Update is called once per frame
	void Update () {
		Ui.StartingSignal ();

		// Once a clear fires, the stage number advances and is handed to saveDate. The trigger is
		// then reset so it counts only once, and the boss fade starts if the new stage is 10, 20
		// or 30.
		if(clearTrigger.TriggerOnOff == true){
			saveDate.LevelSave_OnOff = true;
			PracticeStage ++;
			saveDate.ClearLevel = PracticeStage;
			Next_Pos = true;
			clearTrigger.TriggerOnOff = false;

			switch(PracticeStage){
			case 10:
			case 20:
			case 30:
				Boss_BGM_Change = true;
				sound.Boss_BGM_Sound();
				break;
			}
			sound.Stage_ClearSound();
			Debug.Log("방순서:" + PracticeStage);
		}

		if(Boss_BGM_Change == true){
			// BGM_Change takes the flag by ref and clears it once the boss track reaches its cap.
			sound.BGM_Change(sound.main_bgm.Main_BGM_Source , sound.boss_bgm.Boss_BGM_Source, Boss_BGM_Max_Volume , ref Boss_BGM_Change);
		}

		if(Next_Pos == true){
			StagePosNum ++;
			// The bounds check stops the last slot in StartPos from indexing past the array. In
			// that case the old trigger is kept.
			if (StagePosNum < StartPos.Length) {
				clearTrigger = StartPos [StagePosNum].GetComponent<ClearTrigger> ();
			}
			Next_Pos = false;
		}
		Bubble_time += Time.deltaTime;
		if(Bubble_time > 10){
			sound.Bubble_BubbleSound();
			Bubble_time = 0;
		}

	}
}
