using UnityEngine;

/// <summary>
/// An ink shot that slides left, then leaves a stain below itself and removes itself.
/// </summary>
public class Ink : MonoBehaviour {

	Vector3 O_CurrentPos;
	float Lerp_Time;
	Transform ink_trans;
	public GameObject ink_Pollution;
	public GameObject ink_Cover;
	UnityEngine.UI.Image Cover_Image;

	// Use this for initialization
	void Start () {
		O_CurrentPos = this.transform.position;
		Lerp_Time = 0;
		ink_Cover = GameObject.Find ("Canvas/Ink_Cover");
		Cover_Image = ink_Cover.GetComponent< UnityEngine.UI.Image >();
	}
	
	// Update is called once per frame
	void Update () {
		// Travels 2 units left over 100 frames, so its speed follows the frame rate.
		this.transform.position = Vector3.Lerp(O_CurrentPos, O_CurrentPos - new Vector3(2, 0, 0), Lerp_Time);
		Lerp_Time += 0.01f;
		
		if (Lerp_Time > 1 ) {
			Lerp_Time = 0;
			// The stain is placed 0.2 above whatever the ray hits within 3 units below; over a gap
			// there is no stain.
			ink_trans = GetTransform();
			if (ink_trans != null) {
				Instantiate(ink_Pollution, ink_trans.position + new Vector3(0, 0.2f, 0), Quaternion.identity);
			}
			Destroy (this.gameObject);  
		}
	}
	Transform GetTransform() 
	{  
		RaycastHit hit;  
		Transform result = null;  
		if (Physics.Raycast(transform.position, Vector3.down, out hit, 3)) 
		{  
			result = hit.collider.transform;  
		}  
		
		return result;  
	}

	/// <summary>
	/// Any trigger contact makes the screen ink cover fully opaque.
	/// </summary>
	void OnTriggerEnter(Collider c){
		Color col = Cover_Image.color;
		col.a = 1;
		Cover_Image.color = col;
	}
}
