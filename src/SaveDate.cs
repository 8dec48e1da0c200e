/*
 * Loads the saved best level, sound and vibration settings in Awake, then keeps PlayerPrefs in
 * step with them. Other code flips bool_SoundOnOff or bool_VibrationOnOff, and Update saves and
 * applies the change once when flag and stored int disagree; setting LevelSave_OnOff records a new
 * best. Static_Vibration shares the vibration setting with other classes.
 */
using UnityEngine;

public class SaveDate : MonoBehaviour {

	public int MaxLevel;
	public int ClearLevel;
	public int SoundOnOff;
	public int VibrationOnOff;
	public bool bool_SoundOnOff;
	public bool bool_VibrationOnOff;
	public bool LevelSave_OnOff;
	public int LastSaveStage;
	public SoundManager sound;
	void Awake () {
		MaxLevel = PlayerPrefs.GetInt("BastLevel");
		SoundOnOff = PlayerPrefs.GetInt("Sound");
		// A stored Sound of 1 means muted; Vibration is the other way round, with 0 meaning on.
		if(SoundOnOff == 1){
			sound.SoundMuteOn();
			bool_SoundOnOff = true;
		}else if(SoundOnOff == 0){
			sound.SoundMuteOff();
			bool_SoundOnOff = false;
		}

		VibrationOnOff = PlayerPrefs.GetInt("Vibration");
		if(VibrationOnOff == 1){
			bool_VibrationOnOff = false;
			Static_Vibration = false;
		}else if(VibrationOnOff == 0){
			bool_VibrationOnOff = true;
			Static_Vibration = true;
		}


		if(MaxLevel == 0){
			// The default 1 applies only when the key has never been saved, giving a first run
			// best level 1.
			MaxLevel = PlayerPrefs.GetInt("BastLevel",1);}
		LevelSave_OnOff = false;

		LastSaveStage = StageRabbitPos.PracticeStage;
	}
	
	// Update is called once per frame
	void Update () {
		if(LevelSave_OnOff){ 
			//최고기록 저장

			if(MaxLevel < ClearLevel){
				PlayerPrefs.SetInt("BastLevel", ClearLevel);	
				MaxLevel = PlayerPrefs.GetInt("BastLevel");
			}

			LastSaveStage = StageRabbitPos.PracticeStage;
			
			LevelSave_OnOff = false;
		}


			//사운드
		if(bool_SoundOnOff){ 
			if(SoundOnOff != 1){
				sound.SoundMuteOn();
				PlayerPrefs.SetInt("Sound", 1);
				SoundOnOff = PlayerPrefs.GetInt("Sound");
			}
		}else{
			if(SoundOnOff != 0){
				sound.SoundMuteOff();
				PlayerPrefs.SetInt("Sound", 0);
				SoundOnOff = PlayerPrefs.GetInt("Sound");
			}
		}

		//진동
		if(bool_VibrationOnOff){ 
			if(VibrationOnOff != 0){
				// Either change vibrates once, whether switching on or off.
				Handheld.Vibrate();
				PlayerPrefs.SetInt("Vibration", 0);
				VibrationOnOff = PlayerPrefs.GetInt("Vibration");
				Static_Vibration = true;
			}
		}else{
			if(VibrationOnOff != 1){
				Handheld.Vibrate();
				PlayerPrefs.SetInt("Vibration", 1);
				VibrationOnOff = PlayerPrefs.GetInt("Vibration");
				Static_Vibration = false;
			}
		}


		//게임 종료
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		
	}

	public static bool Static_Vibration = false;
}
