/*
 * Runs a one-time secret saved as PlayerPrefs "Event": once all three SecretObject buttons are set
 * in order 1, 2, 3, ChangeColorObject turns from its cyan hint to white and 1 is stored.
 */
using UnityEngine;

public class Event_Cs : MonoBehaviour {

	public GameObject ChangeColorObject;
	public EventButton SecretObject_1;
	public EventButton SecretObject_2;
	public EventButton SecretObject_3;
	public SaveDate saveDate;
	private MeshRenderer ChangeObject_MeshRendere;
	public int EventOn;

	void Start () {
		EventOn = PlayerPrefs.GetInt("Event");
		ChangeObject_MeshRendere = ChangeColorObject.GetComponent<MeshRenderer>();

		if(saveDate.MaxLevel >= 10){
			if(EventOn == 0){
				ChangeObject_MeshRendere.material.color = new Color(0, 0.8f, 1, 1);
			}
		}
	}
	

	void Update () {
		if(EventOn == 0){
			// A button set before the one ahead of it is cleared on the next frame, so only clicks
			// made in order survive; once Event is 1, EventButton ignores clicks.
			if(SecretObject_1.ButtonOn){
				if(SecretObject_1.ButtonOn && SecretObject_2.ButtonOn){
					if(SecretObject_1.ButtonOn && SecretObject_2.ButtonOn && SecretObject_3.ButtonOn){
						ChangeObject_MeshRendere.material.color = Color.white;
						PlayerPrefs.SetInt("Event",1);//비밀 만들기
						EventOn = PlayerPrefs.GetInt("Event");
					}
				}else{
					SecretObject_3.ButtonOn = false;
				}
			}else{
				SecretObject_2.ButtonOn = false;
				SecretObject_3.ButtonOn = false;
			}
		}
	}
}
