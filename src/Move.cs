/*
 * Translates the rabbit while MMove.state is move. Each frame it steps speed × deltaTime along the
 * local axis chosen by rabitState and snaps the perpendicular world coordinate to the nearest
 * integer, keeping the rabbit on grid lines. Ray runs first; if the ray in the travel direction
 * hits within 0.5 units, it switches state to none, so no step is taken that frame. rabitState and
 * rabbit_R_State are shared statics that MMove writes when a direction is chosen. Nothing runs
 * unless a UI Input_Stop flag is true.
 */
using UnityEngine;

public class Move : MonoBehaviour
{ 

    public enum rabbitMoveState
    {
        none,
        right,
        left, 
        up,
        down,
    }

    public enum rabbitRotateState
    {
        none,
        right, 
        left, 
        up, 
        down, 
    }

    Vector3 CorrectionPos;
    Vector3 R_CurrentPos;
    Vector3 pos;
    /// <summary>
    /// Units per second, set to 5 in Start; static, so every instance shares it.
    /// </summary>
    public static float speed;
    public Rigidbody rabbitRigidbody;

    /// <summary>
    /// Current travel heading; none means standing still even while state is move.
    /// </summary>
    public static Move.rabbitMoveState rabitState;
    /// <summary>
    /// Current facing, which MMove compares to a new heading to choose a 90°, 180° or -90° turn.
    /// </summary>
    public static Move.rabbitRotateState rabbit_R_State;
    public static bool Move_OnOff = false;
    /// <summary>
    /// Starts heading and facing down, and fetches the rigidbody from this object, replacing any
    /// inspector value; Drop switches its gravity.
    /// </summary>
    void Start()
    {
        rabbit_R_State = Move.rabbitRotateState.down;
        rabitState = Move.rabbitMoveState.down;
        speed = 5f;
        rabbitRigidbody = GetComponent<Rigidbody>();
    }

    void Update()
    {
      
        if (Game_UI.Input_Stop == true || Tutorial_UI.Input_Stop == true)
        {
            Ray();

            if (MMove.state == MMove.moveState.move)
            {

                
                if (rabitState == rabbitMoveState.none)
                {
                    // With no heading the translate uses a zero vector, so the rabbit holds still.
                    MMove.touch = MMove.touchState.none;
                    transform.Translate(new Vector3(0, 0, 0) * Time.deltaTime * speed);
                }

                if (rabitState == rabbitMoveState.right)
                {
                    // Mirroring the heading into touch means MMove sees a direction the rabbit
                    // already has and leaves it alone.
                    MMove.touch = MMove.touchState.right;

                    transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * speed);
                  
                    Vector3 pos = transform.position;
                    // Example: moving right with z drifting to 2.97, rounding puts z back to 3;
                    // because this runs every frame, the perpendicular axis stays on integer
                    // values.
                    pos.z = Mathf.Round(transform.position.z);             // z축 보정
                    gameObject.transform.position = pos;
                }

                if (rabitState == rabbitMoveState.left)
                {

                    MMove.touch = MMove.touchState.left;
                    transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * speed);
                    
                    Vector3 pos = transform.position;
                    pos.z = Mathf.Round(transform.position.z);             // z축 보정
                    gameObject.transform.position = pos;
                }

                if (rabitState == rabbitMoveState.up)
                {
                    MMove.touch = MMove.touchState.up;
                    transform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed);
                   
                    Vector3 pos = transform.position;
                    // Same snap on x for vertical travel.
                    pos.x = Mathf.Round(transform.position.x);             // x축 보정
                    gameObject.transform.position = pos;
                }

                if (rabitState == rabbitMoveState.down)
                {
                    MMove.touch = MMove.touchState.down;
                    transform.Translate(new Vector3(0, 0, -1) * Time.deltaTime * speed);
              
                    Vector3 pos = transform.position;
                    pos.x = Mathf.Round(transform.position.x);             // x축 보정
                    gameObject.transform.position = pos;
                }

               
            }
        }
    }

    /// <summary>
    /// A wall within 0.5 units in the direction of travel stops a moving rabbit. Rays toward other
    /// directions are ignored.
    /// </summary>
    void Ray()
    {
        // Rays run only during move, before this frame's step, so a move toward an adjacent wall
        // is cancelled before the rabbit advances.
        if (MMove.state != MMove.moveState.move) return;
        Vector3 RayUp = transform.TransformDirection(Vector3.forward);
        Vector3 RayDown = transform.TransformDirection(Vector3.back);
        Vector3 RayRight = transform.TransformDirection(Vector3.right);
        Vector3 RayLeft = transform.TransformDirection(Vector3.left);

        // With the offset at 0, every ray starts at the object's own position.
        float RayRemoveBottom = 0.0f;

        RaycastHit hit;
        // Hits use the default raycast layer mask, so any collider on those layers within 0.5
        // units counts.
        if ((Physics.Raycast(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z ), 
            RayUp, out hit, 0.5f)) 
            && rabitState == rabbitMoveState.up)
        {
            MMove.state = MMove.moveState.none;
        }

        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z ), 
            RayDown, out hit, 0.5f) 
            && rabitState == rabbitMoveState.down)
        {
            MMove.state = MMove.moveState.none;
        }

        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z ),
            RayLeft, out hit, 0.5f)
            && rabitState == rabbitMoveState.left)
        {
            MMove.state = MMove.moveState.none;
        }

        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z ),
            RayRight, out hit, 0.5f)
            && rabitState == rabbitMoveState.right)
        {
            MMove.state = MMove.moveState.none;
        }


        // Debug rays draw only in the editor's Scene view and do not affect play.
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z), RayUp * 0.5f, Color.red);
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z), RayDown * 0.5f, Color.yellow);
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z), RayRight * 0.5f, Color.blue);
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y - RayRemoveBottom, transform.position.z), RayLeft * 0.5f, Color.green);
    }
}
