/*
 * When the rabbit enters, jiggles this block left and right for 30 frames, then hides it and shows
 * the Teleportzone that Start hid.
 */
using UnityEngine;

public class ShakeBlock : MonoBehaviour {
	public GameObject Teleportzone;

	private Vector3 pos;


	private bool isAnim;
	private int animCount;
	private int boxShake;

	void Start () {
		pos = transform.position;
		isAnim = false;
		animCount = 0;
		Teleportzone.SetActive(false);
	}
	

	void Update () {
		if(isAnim){
			if(animCount < 30){
				// boxShake starts at 0, and the even count of 30 ends with the block back at its
				// original x.
				if(boxShake == 0){
					pos.x = pos.x-0.05f;
					transform.position = pos;
					boxShake = 1;
				}else if(boxShake == 1){
					pos.x = pos.x+0.05f;
					transform.position = pos;
					boxShake = 0;
				}
				animCount += 1;
			}
			if(animCount >= 30){
				this.gameObject.SetActive(false);
				Teleportzone.SetActive(true);
			}
		}
	}

	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Rabbit"){
			Debug.Log("rabbit");
			isAnim = true;
		}
	}
}
