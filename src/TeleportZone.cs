/*
 * When the rabbit enters, puts MMove into its teleport state, sets Drop.isTeleport and moves
 * Rabbit to TeleportPoint; 1.3 seconds later MMove.state returns to none.
 */
using UnityEngine;

public class TeleportZone : MonoBehaviour {

	public Transform Rabbit;
	public Transform TeleportPoint;
	private float m_Time;
	private bool checkRabbit;

	void Start () {
		m_Time = 0;
		checkRabbit = false;
	}
	

	void Update () {
		if(checkRabbit){
			m_Time += Time.smoothDeltaTime;
			if(m_Time >= 1.3f){
				checkRabbit = false;
				MMove.state = MMove.moveState.none;
				m_Time = 0;
			}
		}

	}

	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Rabbit"){
			MMove.state = MMove.moveState.teleport;
			Drop.isTeleport = true;
			Rabbit.position = TeleportPoint.position;
			checkRabbit = true;

		}
	}

}
