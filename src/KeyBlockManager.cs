/*
 * Waits until every KeyBlock reaches state_2, checking them in array order one per frame, then
 * switches them to state_3 one per frame. After the last one it plays a sound, opens the door and
 * sets Work false so Update does nothing more.
 */
using UnityEngine;

public class KeyBlockManager : MonoBehaviour {
	public GameObject[] Button;
	private KeyBlock[] keyBlock;
	private bool Work;
	private int All_State_num;
	private bool All_State_3_Change;
	
	public GameObject Door;
	private OpenDoor door;


	//사운드
	public SoundManager sound; 
	
	void Awake(){
		Work = true;
		// Button and keyBlock share indexes, so each Button needs a KeyBlock component.
		keyBlock = new KeyBlock[Button.Length];
		for(int i=0; i<Button.Length;++i){
			keyBlock[i] = Button[i].GetComponent<KeyBlock>();
		}
		
		All_State_num = 0;
		All_State_3_Change = false;
		
		door = Door.GetComponent<OpenDoor>();
	}
	
	void Update () {
		if(Work){
			if(!All_State_3_Change){
				// An unpushed block holds the index here, so pushing order does not matter.
				if(keyBlock[All_State_num].state == KeyBlock.State.state_2 ){
					if(All_State_num != Button.Length-1){
						All_State_num += 1;
					}else if(All_State_num == Button.Length-1){
						if(All_State_num == keyBlock.Length - 1){
							keyBlock[All_State_num].On_state_3 = true;
						}
						All_State_3_Change = true;
						All_State_num = 0;
					}
				}
			}
			
			if(All_State_3_Change){
				keyBlock[All_State_num].state = KeyBlock.State.state_3;
				if(All_State_num == keyBlock.Length-1){
						Work = false;
						All_State_3_Change = false;
					if(sound != null){
						sound.Button_ComeUpSound(); //사운드 재생
					}
						door.Open = true;
						door.soundON = true;
				}
				All_State_num += 1;
			}
			
			
		}
	}
	
}
