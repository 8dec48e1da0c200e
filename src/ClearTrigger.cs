/*
 * Sets TriggerOnOff when a Rabbit-tagged collider enters; nothing here clears it.
 */
using UnityEngine;

public class ClearTrigger : MonoBehaviour {
	public bool TriggerOnOff;

	void OnTriggerEnter(Collider c){
		if(c.tag == "Rabbit"){
			TriggerOnOff = true;
		}
	}
}
