/*
 * A plate that sinks 0.05 while the rabbit is on it and lowers Prison by 0.02 a frame. Leaving
 * raises the plate and, when PrisonKind is true, lets the prison climb back by the same count;
 * with PrisonKind false the prison stays down.
 */
using UnityEngine;

public class PrisonKeyBlock : MonoBehaviour {
	public bool PrisonKind = true;

	public GameObject Prison;

	private Vector3 pos;
	private bool checkRabbit;

	private Vector3 prisonPos;
	private int upCount; 

	void Start () {
		pos = this.gameObject.transform.position;

		prisonPos = Prison.transform.position;
		upCount = 0;

		checkRabbit = false;
	}
	void Update () {
		if(checkRabbit){
			// upCount runs 0 to 46, so the prison drops about 0.92 in total; raising it back
			// undoes the same count.
			if(upCount <= 45){
				prisonPos.y -= 0.02f;
				Prison.transform.position = prisonPos;
				upCount += 1;
			}
		}
		if(!checkRabbit){
			
				if(upCount > 0){
					prisonPos.y += 0.02f;
					Prison.transform.position = prisonPos;
					upCount -= 1;
				}
			
		}
	}


	void OnTriggerEnter(Collider coll){
		if(coll.transform.tag == "Rabbit"){
			checkRabbit = true;
			// pos is changed in place, so each enter and exit pair returns the plate to its start.
			pos.y = pos.y-0.05f;
			this.gameObject.transform.position = pos;
		}
	}

	void OnTriggerExit(Collider coll){
		if(coll.transform.tag == "Rabbit"){
			pos.y = pos.y+0.05f;
			this.gameObject.transform.position = pos;
			if(PrisonKind){
				if(upCount <= 46){
					checkRabbit = false;
				}
			}
		}
	}

}
