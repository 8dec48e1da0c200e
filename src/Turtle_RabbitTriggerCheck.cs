/*
 * Sets the static MMove state to death when a Rabbit-tagged object either collides with this
 * object or enters its trigger.
 */
using UnityEngine;

public class Turtle_RabbitTriggerCheck : MonoBehaviour
{

    public Turtle_RabbitTriggerCheck()
    {

    }

    private void OnCollisionEnter(Collision coll)
    {
        if (coll.transform.tag == "Rabbit")
        {
            MMove.state = MMove.moveState.death;
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        if(coll.transform.tag == "Rabbit")
        {
            MMove.state = MMove.moveState.death;
        }
    }
}
