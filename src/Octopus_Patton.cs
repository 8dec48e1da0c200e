/*
 * Holds the idle clip for Delay seconds, then loops the attack clip. The two sound methods play
 * only while the Rabbit is within 10 units.
 */
using UnityEngine;

public class Octopus_Patton : MonoBehaviour {

	private Animation Octopus_Anim;
	public float Delay;
	public Transform Rabbit;
	private float m_Time;
	public SoundManager Octopus_Sound;
	bool isSound;

	// Use this for initialization
	void Start () {
		Octopus_Anim = GetComponent<Animation> ();
		m_Time = 0;
		isSound = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_Time < Delay){ 
			Octopus_Anim.CrossFade("Octopus_Idle");	
			m_Time += Time.smoothDeltaTime;
		}
		// isSound only changes after the delay, so it keeps its initial true until then.
		if(m_Time >= Delay){

			if(Vector3.Distance(Rabbit.position,this.transform.position) < 10){
				isSound = true;
			}
			Octopus_Anim.CrossFade("Octopus_Attack");
			if(Vector3.Distance(Rabbit.position,this.transform.position) >= 10){
				isSound = false;
			}
		}
	}

	public void Octopus_UpSoundPlay() {
		if (isSound == true) {
			Octopus_Sound.Octopus_UpOutSound ();
		} 
	}

	public void Octopus_TurnSoundPlay() {
		if (isSound == true) {
			Octopus_Sound.Octopus_TurnSound ();
		} 
	}
}
