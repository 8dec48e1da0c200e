/*
 * Hides the projectile and sets MMove's shared state to death when it collides with a
 * Rabbit-tagged object.
 */
using UnityEngine;

public class Throne : MonoBehaviour {


    void OnCollisionEnter(Collision coll)
    {
        if (coll.transform.tag == "Rabbit")
        {
            gameObject.SetActive(false);
            MMove.state = MMove.moveState.death;
        }
    }
}
