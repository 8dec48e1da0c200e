using UnityEngine;

/// <summary>
/// Accepts clicks only until the secret event is found.
/// </summary>
public class EventButton : MonoBehaviour {
	public bool ButtonOn;
	public Event_Cs m_event;

	void Start () {
		ButtonOn = false;
	}

	void OnMouseUp(){
		if(m_event.EventOn == 0){
			ButtonOn = true;
		}
	}
}
