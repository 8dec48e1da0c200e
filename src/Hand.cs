/*
 * Sweeps the object from its start point up to 2.5 units along one axis at speed units per frame,
 * then jumps it back to the start and repeats. Up moves toward lower z and Dwon toward higher z;
 * Right moves toward lower x and Left toward higher x. Example: with speed 0.1 the limit is
 * reached after about 25 frames.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    Vector3 OldPos;
    public enum Direction { Up, Dwon, Left, Right }
    public Direction direction;
    /// <summary>
    /// Per frame, not per second; at 0 the hand never leaves OldPos.
    /// </summary>
    public float speed;

    void Start ()
    {
        OldPos = transform.position;
    }

    // Update is called once per frame
    void Update ()
    {
        switch (direction)
        {
            case Direction.Up:
                if (OldPos.z - 2.5 < transform.position.z)
                {
                    transform.position -= new Vector3(0, 0, speed);
                }
                else
                {
                    // Jumps straight back instead of moving back, so every sweep starts again from
                    // OldPos.
                    transform.position = OldPos;
                }
                break;
            case Direction.Dwon:
                if (OldPos.z + 2.5 > transform.position.z)
                {
                    transform.position += new Vector3(0, 0, speed);
                }
                else
                {
                    transform.position = OldPos;
                }
                break;
            case Direction.Right:
                if (OldPos.x - 2.5 < transform.position.x)
                {
                    transform.position -= new Vector3(speed, 0, 0);
                }
                else
                {
                    transform.position = OldPos;
                }
                break;
            case Direction.Left:
                if (OldPos.x + 2.5 > transform.position.x)
                {
                    transform.position += new Vector3(speed, 0, 0);
                }
                else
                {
                    transform.position = OldPos;
                }
                break;
        }
    }
}
