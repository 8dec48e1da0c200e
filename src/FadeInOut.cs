/*
 * Animates a full-screen Image's alpha each frame according to m_FadeType, switching to none when
 * a fade finishes. FadeIn and FadeOut step alpha by 0.02 a frame. MainScene clears the screen for
 * the first 2.5 seconds, darkens it after 13 seconds or a click, then loads the tutorial or
 * CartoonScene. BossFadeIn waits for EndPos or GameClear to report ChapterClear, darkens at 0.01 a
 * frame, then shows Loading and sets ChangeScene for EndPos to read.
 */
using UnityEngine;
using UnityEngine.UI;
public class FadeInOut : MonoBehaviour {
	public GameObject Loading;
	public Image image;
	public enum FadeType{
		FadeIn,
		FadeOut,
		MainScene,
		BossFadeIn,
		none
	}
	public FadeType m_FadeType;
	public EndPos isClear;
	public bool ChangeScene;
	public GameClear AllClear;

	private float m_Time;

	bool isChangeScene;//클릭하면 넘어가기

	private int TutorialGo; //튜토리얼을 넘어갔나 안넘어갔나~
	void Start () {
		m_Time = 0;
		isChangeScene = false;
		TutorialGo = PlayerPrefs.GetInt("TutorialGo");
		// Only the BossFadeIn branch enables the image again.
		image.enabled = false;

		ChangeScene = false;
	}


	void Update () {
		if(m_FadeType == FadeType.FadeIn){
			image.color -= new Color(image.color.r, image.color.g, image.color.b, 0.02f); //점점 이미지가 투명해짐
			
			if(image.color.a <= 0){
				m_FadeType = FadeType.none;
			}
		}

		if(m_FadeType == FadeType.FadeOut){
			image.color += new Color(image.color.r, image.color.g, image.color.b, 0.02f); //점점 이미지가 어두워짐
			
			if(image.color.a >= 1){
				m_FadeType = FadeType.none;
			}
		}

		if(m_FadeType == FadeType.MainScene){
			
			m_Time += Time.smoothDeltaTime;
			if(m_Time < 2.5f){
				image.color -= new Color(image.color.r, image.color.g, image.color.b, 0.04f); //점점 이미지가 투명해짐
			}

			// A click during the first 2.5 seconds runs both steps in one frame, subtracting and
			// adding 0.04, so alpha holds still until 2.5 seconds pass.
			if(m_Time >= 13f || isChangeScene){
				image.color += new Color(image.color.r, image.color.g, image.color.b, 0.04f);//점점 이미지가 어두워짐;
			}

			if((m_Time >= 13f || isChangeScene) && image.color.a >= 0.9f){
				m_FadeType = FadeType.none;
				// TutorialGo is read only in Start, so a stored 0 loads the tutorial, 1 loads
				// CartoonScene, and any other value loads nothing.
				if(TutorialGo == 0){
					Application.LoadLevel("Rabbit_Tutorial_One");
					PlayerPrefs.SetInt("TutorialGo", 1);
				}else if(TutorialGo == 1){
					Application.LoadLevel("CartoonScene");
				}
			}
		}

		//보스
		if(m_FadeType == FadeType.BossFadeIn){
			if(isClear != null){
				if(isClear.ChapterClear){
					image.enabled = true;
					image.color += new Color(image.color.r, image.color.g, image.color.b, 0.01f);//점점 이미지가 어두워짐;
					
					if(image.color.a >= 0.9f){
						Loading.SetActive(true);
						ChangeScene = true;
						m_FadeType = FadeType.none;
					}
				}
			}

			if(AllClear != null){
				if(AllClear.ChapterClear){
					image.enabled = true;
					image.color += new Color(image.color.r, image.color.g, image.color.b, 0.01f);//점점 이미지가 어두워짐;
					
					if(image.color.a >= 0.9f){
						Loading.SetActive(true);
						ChangeScene = true;
						m_FadeType = FadeType.none;
					}
				}
			}
		}

		//클릭하면 씬으로 넘어감
		if(Input.GetMouseButtonDown(0)){
			// The click is kept for the rest of this object's life; only the MainScene branch
			// reads it.
			isChangeScene = true;
		}




	}
}
