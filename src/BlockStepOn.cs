/*
 * Moves one block up or down by UpDwonHeight when an object tagged "Rabbit" enters this trigger,
 * and presses a separate pad down while it stands there. The trigger handlers only set flags, and
 * Update applies both motions every frame. WhatBlockUpDwon moves WhatBlock from the height
 * recorded at first contact, snaps it to a fixed end, and flips UpAndDwonChoose so the next step
 * reverses the direction. AnimBlockOnOff slides AnimBlock between about -0.17 and -0.05.
 */
using UnityEngine;

public class BlockStepOn : MonoBehaviour
{
    public bool UpAndDwonChoose;
    public GameObject WhatBlock;
    public GameObject WhatBlock_Child;
    public GameObject AnimBlock;
    private bool StepOn_OnOff;
    private bool WhatBlock_OnOff;
    public float UpDwonHeight;
    public float UpDwonSpeed;
    private float BlockOldHeight;
	void Start ()
    {
        WhatBlock_OnOff = false;
        StepOn_OnOff = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        WhatBlockUpDwon();
        AnimBlockOnOff();
	}

    /// <summary>
    /// Moves 0.01 units per frame, not scaled by frame time. The pad sinks while y is above -0.17
    /// and rises back while y is below -0.05. From -0.05 it takes about 12 frames to bottom out.
    /// </summary>
    void AnimBlockOnOff()
    {
        if (StepOn_OnOff)
        {
            if(AnimBlock.transform.position.y > -0.17f)
            {
                AnimBlock.transform.position -= new Vector3(0f, 0.01f, 0f);
            }
        }

        else if(AnimBlock.transform.position.y < -0.05)
        {
            AnimBlock.transform.position += new Vector3(0f, 0.01f, 0f);
        }
    }


    void WhatBlockUpDwon()
    {

        // The two ifs run in sequence. When the upward move finishes it clears WhatBlock_OnOff, so
        // the downward block does not also run in that frame.
        if (WhatBlock_OnOff && UpAndDwonChoose)
        {
            // Example: BlockOldHeight -2 and UpDwonHeight 2 rise until y reaches 0, at UpDwonSpeed
            // units per second.
            if(WhatBlock.transform.position.y < BlockOldHeight + UpDwonHeight)
            {
                WhatBlock.transform.Translate(Vector3.up * Time.deltaTime * UpDwonSpeed);
            }

            else
            {
                WhatBlock_OnOff = false;
                UpAndDwonChoose = false; 
                // The end is fixed at world y 0, not at BlockOldHeight + UpDwonHeight. The snap
                // also removes the overshoot of the last Translate step.
                WhatBlock.transform.position = new Vector3(WhatBlock.transform.position.x, 0, WhatBlock.transform.position.z);
            }
        }

        if (WhatBlock_OnOff && !UpAndDwonChoose)
        {
            if(WhatBlock.transform.position.y > BlockOldHeight - UpDwonHeight)
            {
                WhatBlock_Child.isStatic = false;
                WhatBlock.transform.Translate(Vector3.down * Time.deltaTime * UpDwonSpeed);

            }
            else
            {
                WhatBlock_OnOff = false;
                UpAndDwonChoose = true; 
                // The downward end is fixed at -UpDwonHeight, so the block alternates between 0
                // and -UpDwonHeight across steps.
                WhatBlock.transform.position = new Vector3(WhatBlock.transform.position.x, -UpDwonHeight, WhatBlock.transform.position.z);
            }
        }

    }

    void OnTriggerEnter(Collider c)
    {
        if (c.tag == "Rabbit")
        {
            // The base height is recorded only when no move is running, so re-entering mid-move
            // keeps the original start point.
            if (!WhatBlock_OnOff)
            {
                BlockOldHeight = WhatBlock.transform.position.y;
            }
            WhatBlock_OnOff = true;
            StepOn_OnOff = true;
        }
    }

    void OnTriggerExit(Collider c)
    {
        if(c.tag == "Rabbit")
        {
            // Leaving only releases the pad. The block keeps moving until it reaches its end.
            StepOn_OnOff = false;
        }
    }
}
