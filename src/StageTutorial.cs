/*
 * Releasing a click or tap on this collider loads the tutorial scene.
 */
using UnityEngine;

public class StageTutorial : MonoBehaviour {


	void OnMouseUp(){
		Application.LoadLevel("Rabbit_Tutorial");
	}

}
