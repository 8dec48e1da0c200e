/*
 * A debug panel: one button shows lv, adds 1 and saves it under "level"; the other deletes every
 * PlayerPrefs key and resets lv to 1.
 */
using UnityEngine;

public class PlayerPrefsTest : MonoBehaviour {
	int lv;
	MeshCollider mesh;
	// Use this for initialization
	void Start () {
		lv = PlayerPrefs.GetInt("level");
		if(lv == 0){
			lv = PlayerPrefs.GetInt("level",1);}

	}

	void OnGUI(){
		if(GUI.Button(new Rect(100,100,100,30), lv.ToString())){
			lv += 1;
			PlayerPrefs.SetInt("level", lv);
		}
		if(GUI.Button(new Rect(100,130,100,30), "clear")){
			PlayerPrefs.DeleteAll();
			lv = 1;
		}
	}
	
}
