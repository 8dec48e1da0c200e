/*
 * A pickup that destroys itself after about 10 s. If Rabbit touches it first, it raises the static
 * DragonPatton.PattonNum and CreateKeyManager.Createpotal by one each, then disappears.
 */
using UnityEngine;

public class RandomBlock : MonoBehaviour
{
    float m_Time;
	// Use this for initialization
	void Start ()
    {
        m_Time = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {

        m_Time += Time.smoothDeltaTime;
        if(m_Time >= 10.0f)
        {
            Destroy(this.gameObject);
        }

	}

    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "Rabbit")
        {
            // Each pickup raises the dragon's attack level by one, and nothing here lowers it.
            DragonPatton.PattonNum += 1;
            CreateKeyManager.Createpotal += 1;
            Destroy(this.gameObject);
        }
    }

}
