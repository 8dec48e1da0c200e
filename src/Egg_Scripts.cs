/*
 * When a Rabbit-tagged object enters the trigger, sets the static MMove state to stun, blocks
 * rabbit input, and destroys the egg.
 */
using UnityEngine;

public class Egg_Scripts : MonoBehaviour {

    void OnTriggerEnter(Collider coll)
    {
        if (coll.transform.tag == "Rabbit")
        {
            MMove.state = MMove.moveState.stun;
            MMove.isRabbitInput = false;
            Destroy(gameObject);
        }
    }
}
