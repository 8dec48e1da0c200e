/*
 * Scrolls this object vertically as the mouse is dragged, offsetting y from where the last drag
 * ended and stopping it at HighPos or LowPos unless the drag turns back.
 */
using UnityEngine;

public class CartoonSlide : MonoBehaviour {

	public float HighPos;
	public float LowPos;

	float m_MouseStartPos;
	float m_MouseEndPos;
	Vector3 originalPos;
	bool  isMove;

	void Start () {
		originalPos = transform.position;
		isMove = true;
	}	

	void Update () {
		if(Input.GetMouseButtonDown(0)){
			m_MouseStartPos = Input.mousePosition.y;
			isMove = true;
			Debug.Log(isMove);
		}

		if(Input.GetMouseButton(0)){
			m_MouseEndPos = Input.mousePosition.y;
			if(transform.position.y >= HighPos){
				if(m_MouseStartPos > m_MouseEndPos){
					isMove = false;
				}
				if(m_MouseStartPos < m_MouseEndPos){
					isMove = true;
				}
			}

			if(transform.position.y <= LowPos){
				if(m_MouseStartPos < m_MouseEndPos){
					isMove = false;
				}
				if(m_MouseStartPos > m_MouseEndPos){
					isMove = true;
				}
			}


			if(isMove){

				// Dragging the mouse down 100 pixels gives (start - end) / 50 = 2, so y rises 2
				// above originalPos.
				transform.position = new Vector3(transform.position.x, originalPos.y + (m_MouseStartPos-m_MouseEndPos)/50, transform.position.z);
				
			}
		}

		if(Input.GetMouseButtonUp(0)){
			// Saving the position here lets the next drag continue from the current spot.
			originalPos = transform.position;
		}
	}
}
