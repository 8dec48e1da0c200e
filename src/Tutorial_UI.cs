using UnityEngine;

public class Tutorial_UI : MonoBehaviour {

	public static bool Input_Stop;					//Input 입력
	private bool Input_Button;						//Input 버튼 입력

	// Use this for initialization
	void Start () {
		// Resets time scale in case a paused scene left it at 0.
		Time.timeScale = 1;
		
		//Title 관련
		Input_Stop = true;							//Input true
	}

	public void Skip(){
		Application.LoadLevel("MainScene");
	}

	public void Credit(){
		Application.LoadLevel ("Ending_Credit");
	}
}
