/*
 * Tracks whether the assigned rabbit object is inside this trigger; the turtle scripts read
 * rabbitCheck to choose between chasing and going home.
 */
using UnityEngine;

public class Turtle_MoveCheck : MonoBehaviour {

    public bool rabbitCheck;
    public GameObject rabbit;

    private void Awake()
    {
        rabbitCheck = false;
    }

    private void OnTriggerEnter(Collider coll)
    {
        // Matches the exact object, not a tag.
        if(coll.gameObject == rabbit)
        {
            rabbitCheck = true;
        }
    }

    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject == rabbit)
        {
            rabbitCheck = false;
        }
    }


}
