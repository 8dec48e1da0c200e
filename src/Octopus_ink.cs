using UnityEngine;

public class Octopus_ink : MonoBehaviour {

	float Shot_Time;
	public GameObject Ink;

	// Use this for initialization
	void Start () {
		Shot_Time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Fires one ink shot every 5 seconds; the first comes after 5 seconds.
		if(Shot_Time > 5){
			Instantiate(this.Ink,transform.position,Quaternion.identity);
			Shot_Time = 0;
		}
		Shot_Time += Time.deltaTime;
	}
}
