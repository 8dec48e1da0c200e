using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Intro: fade in the first image, hold 1.5 s, fade out, switch to the logo, repeat once, then load
/// Title.
/// </summary>
public class LogoTitle : MonoBehaviour {

	public Image FadeInOut;

	public GameObject Logo;
	public GameObject Obmevel;

	private int FadeNum;

	private int spriteState;
	private float m_Time;

	// Use this for initialization
	void Start () {
		//이미지 변경을 위한 상태
		spriteState = 0;

		Obmevel.SetActive (true);
		Logo.SetActive (false);

		FadeNum = 0;

		m_Time = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {

		//밝아진 후 1.5초 뒤 어두워짐.
		if (spriteState == 0) {
			// Alpha changes 0.01 per frame, so about 90 frames from 1 to 0.1.
			if(FadeInOut.color.a > 0.1f){
				FadeInOut.color -= new Color(0.0f, 0.0f, 0.0f, 0.01f);
			}

			if(FadeInOut.color.a <= 0.1f){
				m_Time += Time.smoothDeltaTime;
				if(m_Time >= 1.5f){
					m_Time = 0.0f;
					spriteState = 1;
				}
			}
		}

		//fade
		if (spriteState == 1) {
			FadeInOut.color += new Color(0.0f, 0.0f, 0.0f, 0.01f);

			if(FadeInOut.color.a >= 0.9f){
				spriteState = 2;
				// FadeNum is 0 after the first fade-out and 1 after the second, so the scene loads
				// only after the logo has shown.
				if(FadeNum > 0){
					Application.LoadLevel("Title");
				}
			}
		}

		// Logo
		if (spriteState == 2) {
			Obmevel.SetActive (false);
			Logo.SetActive (true);

			// Returns to the fade-in state with the logo now visible.
			spriteState = 0;
			FadeNum += 1;
		}
	}
}
