/*
 * Each frame shows and hides MonsterClass groups for the current practice stage. The stage is
 * first reduced to its place within a chapter; then groups 0 to StageLevel - 2 are hidden one per
 * frame, groups from StageLevel + 2 upward are hidden one per frame once those are done, and group
 * StageLevel + 1 is kept shown.
 */
using UnityEngine;

public class MonsterManager : MonoBehaviour {

	public MonsterClass[] Monster;

	private int ActiveFalse_MonsterIndex;
	private int ActiveTrue_MonsterIndex;
	private int ActiveIndex;

	private int StageLevel;
	// Use this for initialization
	void Start () {
		StageLevel = StageRabbitPos.PracticeStage;


		// Stages up to 10 pass through unchanged; 17, for example, becomes 2.
		if(StageLevel > 10 && StageLevel <= 15){
			StageLevel -= 10;

		}else if(StageLevel > 15 && StageLevel <= 20){
			StageLevel -= 15;

		}else if (StageLevel > 20 && StageLevel <= 25){
			StageLevel -= 20;

		}else if (StageLevel > 25 && StageLevel <= 30){
			StageLevel -= 25;

		}



		ActiveFalse_MonsterIndex = (StageLevel + 2);

		ActiveTrue_MonsterIndex = (StageLevel+1);

		ActiveIndex = 1;
	}
	
	// Update is called once per frame
	void Update () {
		 StageLevel = StageRabbitPos.PracticeStage;


		if(StageLevel > 10 && StageLevel <= 15){
			StageLevel -= 10;

		}else if(StageLevel > 15 && StageLevel <= 20){
			StageLevel -= 15;

		}else if (StageLevel > 20 && StageLevel <= 25){
			StageLevel -= 20;

		}else if (StageLevel > 25 && StageLevel <= 30){
			StageLevel -= 25;

		}

		// A drop in the stage, as into a new chapter, shows every group again and starts the hiding
		// over as Start does.
		if(StageLevel + 1 < ActiveTrue_MonsterIndex){
			for(int i=0; i<Monster.Length; ++i){
				Monster[i].ActiveSetting(true);
			}
			ActiveFalse_MonsterIndex = (StageLevel + 2);
			ActiveTrue_MonsterIndex = (StageLevel+1);
			ActiveIndex = 1;
		}

		Debug.Log("Current Stage : " + StageRabbitPos.PracticeStage);
		Debug.Log("StageLeve : " + StageLevel);
		Debug.Log("Active true : " + ActiveTrue_MonsterIndex);

		// With StageLevel 3, frame one hides group 0, frame two hides group 1, and ActiveIndex
		// then equals 3.
		if(ActiveIndex <StageLevel){
			Monster[ActiveIndex-1].ActiveSetting(false);
			ActiveIndex += 1;
		}

		if(ActiveIndex >= StageLevel){
			if(ActiveFalse_MonsterIndex < Monster.Length){
				Monster[ActiveFalse_MonsterIndex].ActiveSetting(false);
				ActiveFalse_MonsterIndex += 1;
			}
		}

		// The stored index is shown first and refreshed after, so a rise in stage shows the new
		// group on the next frame.
		if(ActiveTrue_MonsterIndex < Monster.Length){
			Monster[ActiveTrue_MonsterIndex].ActiveSetting(true);
			ActiveTrue_MonsterIndex = (StageLevel + 1);
		}

	}
}
