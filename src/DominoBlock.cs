/*
 * Once an object tagged "Rabbit" enters the trigger, tips the dominoes one at a time. Each one
 * turns 5° about the back axis for 18 frames, 90° in total. One extra frame resets the counter and
 * moves on to the next index.
 */
using UnityEngine;

public class DominoBlock : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
	    isRot = false;
	    changeRotValue = 0;
	    DominoBlockIndex = 0;

	}

    public Transform[] DominoBlocks;
    private bool isRot;
    private int changeRotValue;
    private int DominoBlockIndex;
	// Update is called once per frame
	void Update () {
	    if (isRot)
	    {
	        // The index check stops the sequence after the last domino. The rotation is per frame,
	        // not scaled by frame time.
	        if (changeRotValue < 18 && DominoBlockIndex < DominoBlocks.Length)
	        {
	            DominoBlocks[DominoBlockIndex].transform.Rotate(Vector3.back * 5);
	            changeRotValue += 1;
	        }
	        else if (changeRotValue >= 18)
	        {
	            changeRotValue = 0;
	            DominoBlockIndex += 1;
	        }
	    }
	}
    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "Rabbit")
        {
            isRot = true;
        }
    }
}
