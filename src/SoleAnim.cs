/*
 * While Anim_On, bounces the x and y scale by 0.1 a frame through targets 2.5, 0.8, 1.8, 0.8, 1.4
 * and 1.1, then fixes it at 1.1 and turns Anim_On off.
 */
using UnityEngine;

public class SoleAnim : MonoBehaviour {
	private int AnimNum;
	public bool Anim_On;
	// Use this for initialization
	void Start () {
		AnimNum = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Anim_On){
			// AnimNum is never reset, so after the sequence it stays 6, which no case matches, and
			// setting Anim_On again changes nothing.
			switch(AnimNum){
			case 0:if(transform.localScale.x < 2.5f){
					transform.localScale += new Vector3(0.1f, 0.1f, 0);
				}else{AnimNum += 1;}break;

			case 1:if(transform.localScale.x > 0.8f){
					transform.localScale -= new Vector3(0.1f, 0.1f, 0);
				}else{AnimNum += 1;}break;

			case 2:if(transform.localScale.x < 1.8f){
					transform.localScale += new Vector3(0.1f, 0.1f, 0);
				}else{AnimNum += 1;}break;

			case 3:if(transform.localScale.x > 0.8f){
					transform.localScale -= new Vector3(0.1f, 0.1f, 0);
				}else{AnimNum += 1;}break;

			case 4:if(transform.localScale.x < 1.4f){
					transform.localScale += new Vector3(0.1f, 0.1f, 0);
				}else{AnimNum += 1;}break;

			case 5:if(transform.localScale.x > 1.1f){
					transform.localScale -= new Vector3(0.1f, 0.1f, 0);
				}else{
					AnimNum += 1;
					transform.localScale = new Vector3(1.1f, 1.1f, transform.localScale.z);
					Anim_On = false;
				}break;
			}
		}
	}
}
