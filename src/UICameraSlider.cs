/*
 * Scrolls this object vertically while the pointer is dragged, keeping y between LowPos and
 * HighPos. It also publishes Input_Slider, which stays true only while the pointer is within 15
 * pixels of where it was pressed. Everything is skipped while Main_UI.Input_Setting is false.
 */
using UnityEngine;

public class UICameraSlider : MonoBehaviour {

	private Vector3 m_OriginalPos;
	private Vector3 m_MoveValue;
	private Vector3 m_MouseEndPos;
	private Vector3 m_MouseDownPos;
	private bool isMove;
	public float HighPos;
	public float LowPos;
	public static bool Input_Slider;


	// Use this for initialization
	void Start () {
		m_OriginalPos = this.transform.position;
		isMove = true;
		Input_Slider = true;

	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (m_OriginalPos.y);
		if(Main_UI.Input_Setting == true) {
			if (Input.GetMouseButtonDown (0) == true) {
				m_MouseDownPos = Input.mousePosition;
				Input_Slider = true;
				// The origin is re-read at each press so a new drag continues from wherever the
				// last one left the object.
				m_OriginalPos = this.transform.position;
			}
			if (Input.GetMouseButton (0) == true) {
				m_MouseEndPos = Input.mousePosition;
				
				// This 15-pixel radius is what separates a tap from a drag for the stage buttons.
				if (Vector2.Distance (m_MouseDownPos, m_MouseEndPos) <= 15) {
					Input_Slider = true;
				}
				if (Vector2.Distance (m_MouseDownPos, m_MouseEndPos) > 15) {
					Input_Slider = false;
				}

				// At a limit, isMove is turned off by a drag that would push further past it, and
				// back on by a drag the other way. The flag persists across frames and presses.
				if(this.transform.position.y >= HighPos){
					if(m_MouseDownPos.y > m_MouseEndPos.y){
						isMove = false;
					}
					if(m_MouseDownPos.y < m_MouseEndPos.y){
						isMove = true;
					}
				}
				if(this.transform.position.y <= LowPos){
					if(m_MouseDownPos.y < m_MouseEndPos.y){
						isMove = false;
					}
					if(m_MouseDownPos.y > m_MouseEndPos.y){
						isMove = true;
					}
				}
				if(isMove == true){
					// Position is the press-time origin plus drag distance, 15 pixels per world
					// unit, e.g. dragging down 150 px raises the map by 10, kept within the limits.
					this.transform.position = new Vector3 (this.transform.position.x,
					                                       Mathf.Clamp(m_OriginalPos.y + (m_MouseDownPos.y - m_MouseEndPos.y) / 15f, LowPos, HighPos),
					                                       this.transform.position.z);
				}
			}
			// Storing the final position makes the next drag start from here rather than from the
			// old origin.
			if (Input.GetMouseButtonUp (0) == true) {
				m_OriginalPos = this.transform.position;
			}
		}
	}
}
