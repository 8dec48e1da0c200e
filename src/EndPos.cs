/*
 * While a Rabbit-tagged collider stays inside, marks ChapterClear for any of four known NextScene
 * names and loads that scene once the linked FadeInOut reports ChangeScene.
 */
using UnityEngine;

public class EndPos : MonoBehaviour {
	public string NextScene; //넘어가는 신

	public bool ChapterClear; //마지막판일 때 실행

	public FadeInOut isChangeScene;

	void Start () {
		ChapterClear = false;
	}
	
	//토끼가 닿으면 일어나는 일
	void OnTriggerStay(Collider c){
		if(c.tag == "Rabbit"){
			// FadeInOut's BossFadeIn fade waits on ChapterClear and only then sets ChangeScene, so
			// the load comes some frames later; any other NextScene does nothing.
			if(NextScene == "MainScene"){
				ChapterClear = true;
				if(isChangeScene.ChangeScene){
					Application.LoadLevel("MainScene");
				}
			}
			else if (NextScene == "Rabbit3(16~20)"){
				ChapterClear = true;
				if(isChangeScene.ChangeScene){
					Application.LoadLevel("Rabbit3(16~20)");
				}
			}
			else if (NextScene == "Rabbit5(26~30)"){
				ChapterClear = true;
				if(isChangeScene.ChangeScene){
					Application.LoadLevel("Rabbit5(26~30)");
				}
			}
			else if (NextScene == "CartoonScene"){
				ChapterClear = true;
				if(isChangeScene.ChangeScene){
					Application.LoadLevel("CartoonScene");
				}
			}
		}




	}
}
