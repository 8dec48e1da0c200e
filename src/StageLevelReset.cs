using UnityEngine;

public class StageLevelReset : MonoBehaviour {

	public SaveDate saveDate;

	/// <summary>
	/// Sets saved progress back to stage 1 and updates the live value so taps follow at once.
	/// </summary>
	void OnMouseDown(){
		PlayerPrefs.SetInt("BastLevel",1);
		saveDate.MaxLevel = PlayerPrefs.GetInt("BastLevel");
	}
}
