/*
 * Plays the bubble sound once when Rabbit comes within 2 units of this object. It rearms only
 * after Rabbit moves back to 2 units or more.
 */
using UnityEngine;

public class BubbleSoundPlay : MonoBehaviour
{
    public Transform Rabbit;
    private bool isSound;
    public SoundManager BubbleSound;
    // Use this for initialization
    void Start ()
    {
        isSound = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Vector3.Distance(Rabbit.position, transform.position) < 2.0f && isSound == true)
        {
            BubbleSound.Bubble_BubbleSound();
            isSound = false;
        }

        if(Vector3.Distance(Rabbit.position, transform.position) >= 2.0f)
        {
            isSound = true;
        }
	}
}
