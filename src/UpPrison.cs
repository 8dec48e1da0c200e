/*
 * Raises Prison by 0.07 a frame once the rabbit enters, and flags is_FallBackTime.
 */
using UnityEngine;

public class UpPrison : MonoBehaviour {
	public GameObject Prison;

	public int maxValue;

	private Vector3 pos;
	public bool checkRabbit;

	public bool is_FallBackTime = false;

	private int upCount; 

	void Start () {
		pos = Prison.transform.position;

		upCount = 0;
		checkRabbit = false;

		is_FallBackTime = false;
	}

	void Update () {
		if(checkRabbit){
			// Reading the position each frame keeps any other movement of the prison.
			pos = Prison.transform.position;
			if(upCount <= maxValue){
				pos.y += 0.07f;
				Prison.transform.position = pos;
				upCount += 1;
			}

			// With maxValue 10 the prison rises ten times, 0.7 in all, before this stops it.
			if(upCount >= maxValue){
				checkRabbit = false;
			}

		}
	}


	void OnTriggerEnter(Collider coll){
		if(coll.transform.tag == "Rabbit"){

			checkRabbit = true;
			is_FallBackTime = true;
		}
	}
}
