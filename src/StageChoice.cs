/*
 * Acts as one stage button on the stage select screen. The Clear stamp is shown for stages already
 * passed. A click loads the scene that holds this stage's block of levels.
 */
using UnityEngine;

public class StageChoice : MonoBehaviour {

	public int ThisStage;
	public SaveDate saveDate;
	public GameObject Roding;
	public GameObject Stamp;

	// Use this for initialization
	void Start () {
		Stamp = transform.FindChild("Clear").gameObject;
		// The stamp needs MaxLevel strictly above ThisStage, while playing needs only equality. So
		// the highest unlocked stage is playable but not stamped.
		if(saveDate.MaxLevel > ThisStage){
			Stamp.SetActive(true);
		} else {
			Stamp.SetActive(false);
		}
	}
	void OnMouseUp(){
		// Input_Slider is false after a drag of more than 15 pixels, so releasing a drag over a
		// button does not open a stage.
		if(Main_UI.Input_Setting == true && UICameraSlider.Input_Slider == true) {
			if(saveDate.MaxLevel >= ThisStage) {
				StageRabbitPos.PracticeStage = ThisStage;
				Roding.SetActive(true);
				// Scenes hold ranges: 1 to 10, 11 to 15, 16 to 20, 21 to 25, and 26 to 30. A stage
				// above 30 sets PracticeStage and shows Roding but loads nothing.
				if(ThisStage <= 10){
					Application.LoadLevel("Rabbit");
				} else if( (10 < ThisStage) && (ThisStage <= 15) ){
					Application.LoadLevel("Rabbit2_11_15");
				} else if((15 < ThisStage) && (ThisStage <= 20)){
					Application.LoadLevel("Rabbit3(16~20)");
				} else if((20 < ThisStage) && (ThisStage <= 25)){
					Application.LoadLevel("Rabbit4(21~25)");
				} else if ((25 < ThisStage) && (ThisStage <= 30)){
					Application.LoadLevel("Rabbit5(26~30)");
				}
			}
		}
	}
}
