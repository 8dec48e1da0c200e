/*
 * A floor button with three states: state_1 untouched, state_2 after the rabbit first lands on it
 * (Push material and sound), and state_3 set by KeyBlockManager once every button is pushed. While
 * stepOn is set the Button sinks 0.01 a frame, otherwise it rises back; a pushed button keeps
 * stepOn until state_3.
 */
using UnityEngine;

public class KeyBlock : MonoBehaviour {
	public GameObject Button;
	public GameObject ColorButton;
	
	public Material Normal_Color;
	public Material Push_Color;
	public Material Complete_Color;
	
	private MeshRenderer rend_ColorButton;

	private bool stepOn=false;
	private float Button_yPos;
	public enum State{
		state_1,
		state_2,
		state_3
	}
	public State state;

	/// <summary>
	/// KeyBlockManager sets this early on the last block, so that block skips the reset in Update
	/// and rises only when the rabbit leaves.
	/// </summary>
	public bool On_state_3 = false;

	//사운드 담당
	public SoundManager sound;

	void Start () {
		rend_ColorButton = ColorButton.GetComponent<MeshRenderer>();
		rend_ColorButton.sharedMaterial = Normal_Color;
		state = State.state_1;
		Button_yPos = Button.transform.position.y;
		On_state_3 = false;
	}
	
	void Update () {
		AnimBlockOnOff();

		if(state == State.state_3){
			rend_ColorButton.sharedMaterial = Complete_Color;
			if(!On_state_3){
				stepOn = false;
				On_state_3 = true;
			}
		}
	}
	
	private void AnimBlockOnOff(){
		if(stepOn){
			// With a start y of 1.0 the button stops once y is at or below 0.8, about 20 steps of
			// 0.01.
			if(Button.transform.position.y > Button_yPos-0.2){
				Button.transform.position -= new Vector3(0, 0.01f, 0);
			}
		}else{
			if(Button.transform.position.y < Button_yPos){
				Button.transform.position += new Vector3(0, 0.01f, 0);
			}
		}
	}
	
	void OnTriggerEnter(Collider c){
		if(c.tag == "Rabbit"){
			stepOn = true;
			
			if(state == State.state_1){
				state = State.state_2;
				rend_ColorButton.sharedMaterial = Push_Color;
				sound.Button_PushSound(); //사운드 재생
			}
			
			if(state == State.state_3){
				sound.Button_PushSound(); //사운드 재생
			}
		}
	}

	void OnTriggerStay(Collider c){
		if(c.tag == "Rabbit"){
			if(Button.transform.position.y > Button_yPos-0.2){
				Button.transform.position -= new Vector3(0, 0.01f, 0);
			}
		}
	}
	
	void OnTriggerExit(Collider c){
		if(c.tag == "Rabbit"){
			if(On_state_3){
				stepOn = false;
			}
		}
	}
	
}
