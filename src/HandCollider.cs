/*
 * Latches colliderOn to true once a Rabbit-tagged collider enters; only Start clears it.
 */
using UnityEngine;

public class HandCollider : MonoBehaviour
{
    public bool colliderOn;

	void Start ()
    {
        colliderOn = false;
	}

    private void OnTriggerEnter(Collider c)
    {
        if(c.tag == "Rabbit")
        {
            colliderOn = true;
        }
    }
}
