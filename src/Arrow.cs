/*
 * Moves the object back and forth along z between its starting z and one unit beyond it, 0.01 per
 * frame, so each leg takes about 100 frames. AnimOnOff holds the current heading and flips at each
 * end.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    float ArrowZ;
    public bool AnimOnOff;

    void Start ()
    {
        ArrowZ = transform.position.z;
        if(AnimOnOff)
        {
            // Starting one unit ahead means the first Update finds the upper limit already reached
            // and turns back.
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1);
        }
    }

    private void Update()
    {
        if(AnimOnOff)
        {
            if (transform.position.z < ArrowZ + 1)
            {
                transform.position += new Vector3(0,0,0.01f);
            }
            else
            {
                AnimOnOff = false;
            }
        }
        else
        {
            if (transform.position.z > ArrowZ)
            {
                transform.position -= new Vector3(0, 0, 0.01f);
            }
            else
            {
                AnimOnOff = true;
            }
        }
    }
}
