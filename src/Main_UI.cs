/*
 * Runs the main screen's settings panel and places the camera by saved progress. Start reads
 * SaveDate to choose which sound and vibration icons show, and moves the camera to a Camera_Y
 * height picked by LastSaveStage. SettingOn starts a per-frame slide of the icons to the left.
 * When that slide ends, Input_Button unlocks the toggle and return handlers. ReturnOn slides the
 * icons back to x 0 and then hides the panel. The static Input_Setting is false while the panel is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main_UI : MonoBehaviour {

	public GameObject UI_Setting_icon;			//Setting icon
	public GameObject UI_Setting;				//Setting Sound 및 Credit
	public GameObject UI_Sound_On_icon;			//SoundOn icon
	public GameObject UI_Sound_Off_icon;			//SoundOff icon
	public GameObject UI_Vibration_On_icon;
	public GameObject UI_Vibration_Off_icon;
	/// <summary>
	/// Its RectTransform sets the end of both slides, because it travels farthest of all the icons.
	/// </summary>
	public Button UI_Credit_icon;				//Credit icon
	private RectTransform UI_Sound_On_icon_Rect_T;	
	private RectTransform UI_Sound_Off_icon_Rect_T;
	private RectTransform UI_Vibration_On_icon_Rect_T;
	private RectTransform UI_Vibration_Off_icon_Rect_T;
	private RectTransform UI_Credit_icon_Rect_T;

	/// <summary>
	/// SettingOn and ReturnOn set these two flags as opposites. Update checks left first, so only
	/// one direction moves in a frame.
	/// </summary>
	private bool icon_Move_Left;				//icon들 왼쪽으로 이동
	private bool icon_Move_Right;				//icon들 오른쪽으로 이동
	public SoundManager sound;					//사운드 스크립트
	/// <summary>
	/// Static, so the value is shared by every instance. Start sets it back to true.
	/// </summary>
	public static bool Input_Setting;				//Input 입력
	/// <summary>
	/// Gates ReturnOn and the four toggles. It turns true only after the left slide finishes, and
	/// ReturnOn clears it.
	/// </summary>
	private bool Input_Button;					//Input 버튼 입력

	public SaveDate saveDate;
	public GameObject camera;
	/// <summary>
	/// Needs at least 26 entries. Stages 4 to 27 use index stage minus 3, stages 1 to 3 use [0],
	/// and stages 28 to 30 use [25].
	/// </summary>
	public float[] Camera_Y;
				

	// Use this for initialization
	void Start () {



		//icon
		icon_Move_Left = false;						//icon 왼쪽 이동 정지
		icon_Move_Right = false;					//icon 오른쪽 이동 정지
		// Cached once so Update does not call GetComponent every frame.
		UI_Sound_On_icon_Rect_T = UI_Sound_On_icon.GetComponent<RectTransform>();
		UI_Sound_Off_icon_Rect_T = UI_Sound_Off_icon.GetComponent<RectTransform>();
		UI_Vibration_On_icon_Rect_T = UI_Vibration_On_icon.GetComponent<RectTransform>();
		UI_Vibration_Off_icon_Rect_T = UI_Vibration_Off_icon.GetComponent<RectTransform>();
		UI_Credit_icon_Rect_T = UI_Credit_icon.GetComponent<RectTransform>();
		

		//Title 관련
		Input_Setting = true;						//Input true
		Input_Button = false;						//Input false (세팅 버튼 안눌림)

		// A SoundOnOff of 1 shows the On icon and 0 shows the Off icon. Any other value leaves
		// both icons as the scene set them.
		if (saveDate.SoundOnOff == 1) {
			UI_Sound_On_icon.SetActive (true);
			UI_Sound_Off_icon.SetActive (false);
		} else if (saveDate.SoundOnOff == 0) {
			UI_Sound_On_icon.SetActive (false);
			UI_Sound_Off_icon.SetActive (true);
		}

		// Vibration is the other way round from sound: a value of 1 shows the Off icon.
		if(saveDate.VibrationOnOff == 1){
			UI_Vibration_On_icon.SetActive(false);
			UI_Vibration_Off_icon.SetActive(true);
		}else if(saveDate.VibrationOnOff == 0){
			UI_Vibration_On_icon.SetActive(true);
			UI_Vibration_Off_icon.SetActive(false);
		}

		// Only y changes; x and z are kept. For example, LastSaveStage 10 takes Camera_Y[7]. A
		// stage outside 1 to 30 matches no case and leaves the camera where it is.
		switch(saveDate.LastSaveStage){
		case 1:
		case 2:
		case 3:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[0], camera.transform.position.z);
			break;
		case 4:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[1], camera.transform.position.z);
			break;
		case 5:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[2], camera.transform.position.z);
			break;
		case 6:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[3], camera.transform.position.z);
			break;
		case 7:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[4], camera.transform.position.z);
			break;
		case 8:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[5], camera.transform.position.z);
			break;
		case 9:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[6], camera.transform.position.z);
			break;
		case 10:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[7], camera.transform.position.z);
			break;
		case 11:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[8], camera.transform.position.z);
			break;
		case 12:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[9], camera.transform.position.z);
			break;
		case 13:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[10], camera.transform.position.z);
			break;
		case 14:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[11], camera.transform.position.z);
			break;
		case 15:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[12], camera.transform.position.z);
			break;
		case 16:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[13], camera.transform.position.z);
			break;
		case 17:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[14], camera.transform.position.z);
			break;
		case 18:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[15], camera.transform.position.z);
			break;
		case 19:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[16], camera.transform.position.z);
			break;
		case 20:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[17], camera.transform.position.z);
			break;
		case 21:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[18], camera.transform.position.z);
			break;
		case 22:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[19], camera.transform.position.z);
			break;
		case 23:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[20], camera.transform.position.z);
			break;
		case 24:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[21], camera.transform.position.z);
			break;
		case 25:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[22], camera.transform.position.z);
			break;
		case 26:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[23], camera.transform.position.z);
			break;
		case 27:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[24], camera.transform.position.z);
			break;
		case 28:
		case 29:
		case 30:
			camera.transform.position = new Vector3 (camera.transform.position.x, Camera_Y[25], camera.transform.position.z);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Each icon moves 15 units per frame while x is at or above its limit, so it stops at the
		// first value past the limit. From x 0, sound stops at -135 after 9 steps, vibration at
		// -255 after 17 and credit at -375 after 25.
		if (icon_Move_Left) {								//Boolean icon_Move_Left가 true면
			if (UI_Sound_On_icon_Rect_T.anchoredPosition.x >= -120.0f) {		//icon sound가 x값 -120이 될 때까지
				UI_Sound_On_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
			}


			// The On and Off icons are tested one by one here. The right slide moves each pair
			// together, keyed on the On icon.
			if (UI_Sound_Off_icon_Rect_T.anchoredPosition.x >= -120.0f) {		//icon sound가 x값 -120이 될 때까지
				UI_Sound_Off_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
			}



			if (UI_Vibration_On_icon_Rect_T.anchoredPosition.x >= -240.0f) {		//icon vibration이 x값 -240이 될 때까지
				UI_Vibration_On_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
			}


			if (UI_Vibration_Off_icon_Rect_T.anchoredPosition.x >= -240.0f) {		//icon vibration이 x값 -240이 될 때까지
				UI_Vibration_Off_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
			}


			// Credit needs the most steps, so the other icons have already stopped when it passes
			// -360. The else branch then unlocks Input_Button, and it keeps running every frame
			// while icon_Move_Left stays true.
			if (UI_Credit_icon_Rect_T.anchoredPosition.x >= -360.0f) {		//icon credit가 x값 -360이 될 때까지
				UI_Credit_icon_Rect_T.anchoredPosition -= new Vector2(15.0f,0.0f);					//icon을 x값 -15만큼 이동
			}
			else Input_Button = true;
		} 
		else if (icon_Move_Right) {
			// Moving right, each icon steps +15 while x is below 0. From -135 that takes 9 steps
			// to land on 0, and the else branch pins x to exactly 0.
			if (UI_Sound_On_icon_Rect_T.anchoredPosition.x < 0.0f) {
				UI_Sound_On_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
				UI_Sound_Off_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);
			}
			else {
				UI_Sound_On_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Sound_On_icon_Rect_T.anchoredPosition.y);
				UI_Sound_Off_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Sound_On_icon_Rect_T.anchoredPosition.y);
			}

			if (UI_Vibration_On_icon_Rect_T.anchoredPosition.x < 0.0f) {
				UI_Vibration_On_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
				UI_Vibration_Off_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);
			}
			else {
				UI_Vibration_On_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Vibration_On_icon_Rect_T.anchoredPosition.y);
				UI_Vibration_Off_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Vibration_Off_icon_Rect_T.anchoredPosition.y);
			}
			
			// From -375 the credit icon needs 25 steps to reach 0, and then the panel closes.
			// icon_Move_Right stays true afterwards, so the else branch runs again every frame
			// until SettingOn.
			if (UI_Credit_icon_Rect_T.anchoredPosition.x < 0.0f) {
				UI_Credit_icon_Rect_T.anchoredPosition += new Vector2(15.0f,0.0f);					//icon을 x값 +15만큼 이동
			}
			else {								//만약 icon의 x값이 완전히 0까지 도달하면
				//icon 움직임 초기화
				UI_Credit_icon_Rect_T.anchoredPosition = new Vector2(0.0f, UI_Credit_icon_Rect_T.anchoredPosition.y);
				UI_Setting.SetActive(false);
				UI_Setting_icon.SetActive(true);
			}
		}

	}

	//Setting Icon, Setting 팝업
	public void SettingOn(){
		// Clearing icon_Move_Right first means a slide back that is still running stops, and the
		// left slide carries on from the icons' current spot.
		sound.UI_ButtonSound();
		icon_Move_Right = false;
		icon_Move_Left = true;						//icon 왼쪽 이동 루틴 작동
		UI_Setting_icon.SetActive(false);
		UI_Setting.SetActive(true);
		Input_Setting = false;
	}
	public void ReturnOn(){
		// Ignored until the left slide has finished, so a half-open panel cannot be reversed.
		// Clearing Input_Button locks the toggles during the slide back.
		if ( Input_Button ) {
			sound.UI_ButtonSound();
			icon_Move_Left = false;
			icon_Move_Right = true;						//icon 오른쪽 이동 루틴 작동
			Input_Setting = true;							//Input 입력 작동
			Input_Button = false;							//Input 버튼 OFF
		}
	}

	//Sound
	public void SoundOn(){
		// As in Game_UI, SoundOn shows the Off icon and turns sound on.
		if ( Input_Button ) {
			// Only the icons and the saveDate flag change here; no SoundManager call is made. The
			// handler does nothing while the panel is sliding or closed.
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
		// Works like the sound pair: VibrationOn shows the Off icon and sets bool_VibrationOnOff
		// to false.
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

	/// <summary>
	/// Unlike the other handlers, this one has no Input_Button check and plays no button sound.
	/// </summary>
	public void CreditGO(){
		Application.LoadLevel("Credit");
	}
}
