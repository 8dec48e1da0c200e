/*
 * Runs the octopus boss as a timed cycle of idle, first attack and second attack clips, ending in
 * a drop and removal. m_Time counts seconds in the current state and is reset on each change.
 * BeforeState tells idle which attack ran last. The sound and shake methods act only while
 * Clear.Open is false.
 */
using UnityEngine;

public class Octopus_Boss : MonoBehaviour {

	public UpPrison CheckRabbit;
	public OpenDoor Clear;
	private Animation Octopus_Anim;
	private float m_Time;
	int OctopusState;
	int BeforeState;
	public SoundManager OctopusSound;

	bool stateOnceChange;
	int initialPatton;

	float Destroytime;

	// Use this for initialization
	void Start ()
	{
		Octopus_Anim = GetComponent<Animation> ();
		OctopusState = 0;
		m_Time = 0;
		stateOnceChange = true;
		initialPatton = 0;

		Destroytime = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		OctopusAnim();
	}

	public void OctopusAnim() {
		// The first time CheckRabbit.checkRabbit is seen true, the boss goes straight into attack
		// one; stateOnceChange stops this from restarting the cycle later.
		if (CheckRabbit.checkRabbit && stateOnceChange) {
			OctopusState = 1;
			m_Time = 0;
			stateOnceChange = false;
		}
		if(OctopusState == 0){
			m_Time += Time.smoothDeltaTime;		
			if(m_Time > 5.5f){ 
				Debug.Log("Idle");
				// After 5.5 s of idle, attack one repeats until it has run twice, then the attacks
				// alternate: one, one, two, one, two. While BeforeState is still 0, idle just
				// repeats.
				if(BeforeState == 1){
					if(initialPatton < 2){
						OctopusState = 1;
					}
					if(initialPatton >= 2){
						OctopusState = 2;
					}		
				}
				if(BeforeState == 2){
					OctopusState = 1;
				}
				m_Time = 0;
			}
			Octopus_Anim.CrossFade("OctopusBoss_Idle");
		}
		if(OctopusState == 1){
			m_Time += Time.smoothDeltaTime;
			BeforeState = 1;
			if(m_Time > 6){
				Debug.Log("attack1");
				OctopusState = 0;
				m_Time = 0;
				initialPatton ++;
			}
			Octopus_Anim.CrossFade("OctopusBoss_Attack1");
		}
		
		if(OctopusState == 2){
			m_Time += Time.smoothDeltaTime;
			BeforeState = 2;
			if(m_Time > 7){
				Debug.Log("attack2");
				OctopusState = 0;
				m_Time = 0;
			}
			Octopus_Anim.CrossFade("OctopusBoss_Attack2");
		}

		// Once the door is open, the drop clip is faded to every frame and the boss is destroyed
		// after 3.1 s.
		if(Clear.Open == true){
			Destroytime += Time.smoothDeltaTime;
			Octopus_Anim.CrossFade("OctopusBoss_Drop");
			if(Destroytime >= 3.1f){
				Destroy (gameObject);
			}
		}
	}

	public void AttackSoundPlay(){
		if(Clear.Open == false){
			OctopusSound.Stage_WrongSound();
		}
	}

	public void Attack2SoundPlay(){
		if(Clear.Open == false){
			OctopusSound.Stage_FailedSound();
		}
	}

	public void VoiceSoundPlay(){
		if(Clear.Open == false){
			OctopusSound.Dragon_AttakSound();
		}
	}

	public void OctopusEarthQuake() {
		if (Clear.Open == false) {
			CameraShake.shake = 1;
			if(SaveDate.Static_Vibration == true){
				Handheld.Vibrate ();
			}
		}
	}

	public void OctopuslittleEarthQuake() {
		if (Clear.Open == false) {
			CameraShake.shake = 0.3f;
		}
	}
}
