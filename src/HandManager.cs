/*
 * Steps a chain of guide arrows forward as hands are touched. Start fills handCollider from each
 * Hand and shows Arrow[0]. Each frame, Update finds the first raised colliderOn flag i, hides
 * Arrow[i], shows Arrow[i+1] and clears that flag. The else-if chain advances at most one step per
 * frame. It needs 8 hands and 10 arrows.
 */
using UnityEngine;

public class HandManager : MonoBehaviour {

	public GameObject[] Arrow;
	public GameObject[] Hand;
	public HandCollider[] handCollider;

	// Use this for initialization
	void Start () {
		// handCollider must already hold at least Hand.Length slots, since this loop only fills
		// it.
		for (int i = 0; i < Hand.Length; i++) {
			handCollider [i] = Hand [i].GetComponent<HandCollider> (); 
		}

		Arrow [0].SetActive (true);
	
	}
	
	// Update is called once per frame
	void Update () {
		if (handCollider [0].colliderOn) {
			Arrow[0].SetActive(false);
			Arrow[1].SetActive(true);
			// Clearing the flag stops this step from firing again next frame unless the flag is
			// raised again.
			handCollider[0].colliderOn = false;
		}	
		else if(handCollider [1].colliderOn) {
			Arrow[1].SetActive(false);
			Arrow[2].SetActive(true);
			handCollider[1].colliderOn = false;
		}	
		else if(handCollider [2].colliderOn) {
			Arrow[2].SetActive(false);
			Arrow[3].SetActive(true);
			handCollider[2].colliderOn = false;
		}	
		else if(handCollider [3].colliderOn) {
			Arrow[3].SetActive(false);
			Arrow[4].SetActive(true);
			handCollider[3].colliderOn = false;
		}	
		else if(handCollider [4].colliderOn) {
			Arrow[4].SetActive(false);
			Arrow[5].SetActive(true);
			handCollider[4].colliderOn = false;
		}	
		else if(handCollider [5].colliderOn) {
			Arrow[5].SetActive(false);
			Arrow[6].SetActive(true);
			handCollider[5].colliderOn = false;
		}	
		else if(handCollider [6].colliderOn) {
			Arrow[6].SetActive(false);
			Arrow[7].SetActive(true);
			handCollider[6].colliderOn = false;
		}	
		else if(handCollider [7].colliderOn) {
			// The last step shows two arrows at once, Arrow[8] and Arrow[9].
			Arrow[7].SetActive(false);
			Arrow[8].SetActive(true);
			Arrow[9].SetActive(true);
			handCollider[7].colliderOn = false;
		}	

	}
}
