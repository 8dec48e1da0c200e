/*
 * Tapping this collider stores WhatLevel as saved progress and copies it into saveDate.MaxLevel.
 */
using UnityEngine;

public class StageLevelUp : MonoBehaviour {

	public int WhatLevel;
	public SaveDate saveDate;
	
	void OnMouseDown(){
		PlayerPrefs.SetInt("BastLevel",WhatLevel);
		saveDate.MaxLevel = PlayerPrefs.GetInt("BastLevel");
	}
}
