/*
 * Sets the shared move state to death when a collider tagged Rabbit enters this trigger.
 */
using UnityEngine;

public class Octopus_Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider coll) {
		if (coll.tag == "Rabbit") {
			MMove.state = MMove.moveState.death;
		}
	}
}
