/*
 * Moves this object up 0.05 units per frame until y reaches 22. Five seconds after that it fades
 * the FadeOut image in, then shows Loading and loads MainScene.
 */
using UnityEngine;
using UnityEngine.UI;


public class Credit : MonoBehaviour {
	public float HighPos;
	private float m_Time;

	public GameObject Loading;

	public Image FadeOut;

	// Use this for initialization
	void Start () {
		m_Time = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.position.y < 22.0f) {
			transform.position += new Vector3(0.0f, 0.05f, 0.0f);
		}

		if (transform.position.y >= 22.0f) {
			m_Time += Time.smoothDeltaTime;

			if(m_Time >= 5.0f){
				FadeOut.enabled = true;
				FadeOut.color += new Color(0.0f, 0.0f, 0.0f, 0.01f);
			}

			// Alpha rises 0.01 per frame once the wait ends, so from 0 it reaches 0.9 after about
			// 90 frames.
			if(FadeOut.color.a >= 0.9f){
				Loading.SetActive(true);
				Application.LoadLevel("MainScene");
			}
		}
	
	}
}
