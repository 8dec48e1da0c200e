using UnityEngine;

/// <summary>
/// In-game pause menu, start countdown, and clear and death popups.
/// </summary>
public class Game_UI : MonoBehaviour {

	public SaveDate saveDate;

	public GameObject UI_Stop;
	public GameObject UI_Clear;
	public GameObject UI_Die;
	public GameObject UI_Stop_icon;
	public StageRabbitPos Next_Pos;
	public SoundManager sound;

	//시작 신호
	public float Starting;
	public GameObject Signal_1;
	public GameObject Signal_2;
	public GameObject Signal_3;
	public GameObject Signal_Start;

	//Sound 및 진동 On/Off icon
	public GameObject UI_Sound_On_icon;			//SoundOn icon
	public GameObject UI_Sound_Off_icon;			//SoundOff icon
	public GameObject UI_Vibration_On_icon;
	public GameObject UI_Vibration_Off_icon;
	public GameObject UI_Stop_Main;
	private bool icon_Move_Left;					//icon들 왼쪽으로 이동
	private bool icon_Move_Right;					//icon들 오른쪽으로 이동

	private RectTransform UI_Sound_On_icon_Rect_T;	
	private RectTransform UI_Sound_Off_icon_Rect_T;
	private RectTransform UI_Vibration_On_icon_Rect_T;
	private RectTransform UI_Vibration_Off_icon_Rect_T;
	private RectTransform UI_Stop_Main_Rect_T;

	//Title 관련
	public static bool Input_Stop;					//Input 입력
	private bool Input_Button;						//Input 버튼 입력

	//죽음
	public static bool isDead;

	private bool Starting_1;
	private bool Starting_2;
	private bool Starting_3;
	private bool Starting_4;

	// Use this for initialization
	void Start () {
		//icon
		icon_Move_Left = false;						//icon 왼쪽 이동 정지
		icon_Move_Right = false;						//icon 오른쪽 이동 정지
		UI_Sound_On_icon_Rect_T = UI_Sound_On_icon.GetComponent<RectTransform>();
		UI_Sound_Off_icon_Rect_T = UI_Sound_Off_icon.GetComponent<RectTransform>();
		UI_Vibration_On_icon_Rect_T = UI_Vibration_On_icon.GetComponent<RectTransform>();
		UI_Vibration_Off_icon_Rect_T = UI_Vibration_Off_icon.GetComponent<RectTransform>();
		UI_Stop_Main_Rect_T = UI_Stop_Main.GetComponent<RectTransform>();

		//Title 관련
		Input_Stop = false;							//Input false
		Input_Button = false;						//Input false (세팅 버튼 안눌림)

		// Values other than 0 or 1 leave both icons as the scene had them.
		if(saveDate.SoundOnOff == 1){
			UI_Sound_On_icon.SetActive(true);
			UI_Sound_Off_icon.SetActive(false);
		}else if(saveDate.SoundOnOff == 0){
			UI_Sound_On_icon.SetActive(false);
			UI_Sound_Off_icon.SetActive(true);
		}

		// Both settings store 1 for off, but vibration 1 shows the Off icon where sound 1 shows
		// the On icon.
		if(saveDate.VibrationOnOff == 1){
			UI_Vibration_On_icon.SetActive(false);
			UI_Vibration_Off_icon.SetActive(true);
		}else if(saveDate.VibrationOnOff == 0){
			UI_Vibration_On_icon.SetActive(true);
			UI_Vibration_Off_icon.SetActive(false);
		}
		// Clears the tutorial input flag so that state does not carry into this scene.
		Tutorial_UI.Input_Stop = false;
		//죽음 판단
		isDead = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (icon_Move_Left) {								//Boolean icon_Move_Left가 true면
			// The icons move 15 per frame while x >= -120, so from 0 they stop at -135, one step
			// past the threshold.
			if (UI_Sound_On_icon_Rect_T.anchoredPosition.x >= -120.0f) {		//icon sound가 x값 -120이 될 때까지
				UI_Sound_On_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
				UI_Sound_Off_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);
			}

			if (UI_Vibration_On_icon_Rect_T.anchoredPosition.x >= -240.0f) {		//icon vibration이 x값 -240이 될 때까지
				UI_Vibration_On_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
				UI_Vibration_Off_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);
			}

			if (UI_Stop_Main_Rect_T.anchoredPosition.x >= -360.0f) {		//icon main이 x값 -360이 될 때까지
				UI_Stop_Main_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
			}
			else Input_Button = true;
		}
		else if (icon_Move_Right) {
			if (UI_Sound_On_icon_Rect_T.anchoredPosition.x < 0.0f) {		//icon sound가 x값 0이 될 때까지
				UI_Sound_On_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
				UI_Sound_Off_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);
			}
			else {
				// Snaps x to exactly 0 in case the last 15-unit step went past it.
				UI_Sound_On_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Sound_On_icon_Rect_T.anchoredPosition.y);
				UI_Sound_Off_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Sound_Off_icon_Rect_T.anchoredPosition.y);
			}

			if (UI_Vibration_On_icon_Rect_T.anchoredPosition.x < 0.0f) {		//icon vibration이 x값 0이 될 때까지
				UI_Vibration_On_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
				UI_Vibration_Off_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
			}
			else {
				UI_Vibration_On_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Vibration_On_icon_Rect_T.anchoredPosition.y);
				UI_Vibration_Off_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Vibration_Off_icon_Rect_T.anchoredPosition.y);
			}

			if (UI_Stop_Main_Rect_T.anchoredPosition.x < 0.0f) {		//icon main이 x값 0이 될 때까지
				UI_Stop_Main_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
			}
			else {								//만약 icon의 x값이 완전히 0까지 도달하면
				//icon 움직임 초기화
				UI_Stop_Main_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Stop_Main_Rect_T.anchoredPosition.y);
				UI_Stop.SetActive(false);
				// Resetting Starting restarts the countdown after resuming, as StartingSignal runs
				// only while Starting < 4.
				Starting = 0;
				icon_Move_Right = false;				//icon을 오른쪽으로 움직이는 루틴 정지
				Input_Button = false;
			}
		}


		
		// isDead is static and is cleared here, so each death shows the popup once.
		if(isDead){
			UI_Die.SetActive(true);
			Input_Stop = false;
			isDead = false;
		}
	}


	public void GameStop(){
		sound.UI_ButtonSound();
		icon_Move_Right = false;
		icon_Move_Left = true;
		UI_Stop.SetActive(true);
		UI_Stop_icon.SetActive(false);

		// The slide animations keep running while paused because they move a fixed amount per
		// Update, not by deltaTime.
		Time.timeScale = 0;
		sound.Boss_BGM_Sound_Pause();
		sound.Main_BGM_Sound_Pause();

		Input_Button = false;
		Input_Stop = false;
	}

	public void CarryOn(){
		sound.UI_ButtonSound();
		icon_Move_Left = false;
		icon_Move_Right = true;						//icon 오른쪽 이동 루틴 작동
		Input_Button = false;
		// Time stays frozen here; StartingSignal sets it back to 1 when the countdown finishes.
		Time.timeScale = 0;

	}


	//Sound
	public void SoundOn(){
		// SoundOn shows the Off icon and clears bool_SoundOnOff, which SaveDate takes as sound on.
		if ( Input_Button ) {
			UI_Sound_Off_icon.SetActive(true);
			UI_Sound_On_icon.SetActive(false);
			saveDate.bool_SoundOnOff = false;
		}
	}
	public void SoundOff(){
		if ( Input_Button ) {
			UI_Sound_On_icon.SetActive(true);
			UI_Sound_Off_icon.SetActive(false);
			saveDate.bool_SoundOnOff = true;
		}
	}

	//Vibration
	public void VibrationOn(){
		if ( Input_Button ) {
			UI_Vibration_Off_icon.SetActive(true);
			UI_Vibration_On_icon.SetActive(false);
			saveDate.bool_VibrationOnOff = false;
		}
	}
	public void VibrationOff(){
		if ( Input_Button ) {
			UI_Vibration_On_icon.SetActive(true);
			UI_Vibration_Off_icon.SetActive(false);
			saveDate.bool_VibrationOnOff = true;
		}
	}
	public void GoMain(){
		sound.UI_ButtonSound();
		Debug.Log("GoMain");
		Time.timeScale = 1;
		Application.LoadLevel("MainScene");
	}
	public void KeepGoing(){
		sound.UI_ButtonSound();
		Debug.Log("KeepGoing");
		// Time stays stopped until the countdown runs again from Starting = 0.
		Time.timeScale = 0;
		Starting = 0;
		UI_Clear.SetActive(false);
		Next_Pos.Next_Pos = true;
	}

	public void Replay(){
		sound.UI_ButtonSound();
		Debug.Log("Replay");
		UI_Die.SetActive(false);
		// Reloads the current scene, which resets the static flags in Start.
		Application.LoadLevel(Application.loadedLevelName);
	}

	//시작 신호
	public void StartingSignal(){
		// Called repeatedly; each call adds 0.04, so the 3-2-1-start sequence spans about 100
		// calls, 25 per stage.
		if(Starting < 4){
			// The == 0 check fires only on the first call, because the step of 0.04 never lands on
			// 0 again; it re-arms all four sound flags.
			if(Starting == 0f){
				Signal_3.SetActive(true);
				Starting_1 = true;
				Starting_2 = true;
				Starting_3 = true;
				Starting_4 = true;
				if(Starting_1){
					sound.Stage_StartingSigna_Sound();
					Starting_1 = false;
				}
			}
			
			// Earlier stages keep re-running their SetActive calls, but each sound plays only once
			// because its flag is cleared.
			if (Starting > 1f) {
				Signal_3.SetActive(false);
				Signal_2.SetActive(true);
				if(Starting_2){
					sound.Stage_StartingSigna_Sound();
					Starting_2 = false;
				}
			}
			if (Starting > 2f) {
				Signal_2.SetActive(false);
				Signal_1.SetActive(true);
				if(Starting_3){
					sound.Stage_StartingSigna_Sound();
					Starting_3 = false;
				}
			}
			if (Starting > 3f) {
				Signal_1.SetActive(false);
				Signal_Start.SetActive(true);
				if(Starting_4){
					sound.Stage_StartingSigna_Sound();
					Starting_4 = false;
				}
			}
			Starting += 0.04f;
			if(Starting > 4f){
				Signal_Start.SetActive(false);
				UI_Stop_icon.SetActive(true);
				Time.timeScale = 1;
				Starting_1 = false;
				Starting_2 = false;
				Starting_3 = false;
				Starting_4 = false;
				sound.Boss_BGM_Sound();
				sound.Main_BGM_Sound();
				// Gameplay input is allowed only after the countdown finishes and time resumes.
				Input_Stop = true;
			}
		}
	}
}
