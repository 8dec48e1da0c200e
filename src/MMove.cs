/*
 * Runs the rabbit's high-level state machine: it turns arrow keys and mouse swipes into a
 * direction, sets state to move so Move starts travelling, turns the model with a frame-counted
 * lerp, and plays the animation and sounds for each moveState. Move, Drop and SeaHorse_Animation
 * also write the shared static state, so each Update reacts to whatever was set last. The isSound,
 * isRunSound, isFlounder and isTeleportAnim flags let one-shot sounds and crossfades fire once per
 * state entry, and other states re-arm them. Falling to y -10 or lower forces death.
 */
using UnityEngine;

public class MMove : MonoBehaviour
{

    public enum touchState
    {
        none,
        right,
        left,
        up,
        down,
    }


    public enum moveState
    {
        none,
        move,
        stun,
        death,
        drop,
        falldown,
        teleport,
        GameOver,
    }

    /// <summary>
    /// Stun length in whole seconds, compared against m_StunTime accumulated from smoothDeltaTime.
    /// </summary>
    public int RabbitStunDelay;
    public GameObject Bubble;
    /// <summary>
    /// Shared across scripts; setting move here is what makes Move translate the rabbit on its next
    /// Update.
    /// </summary>
    public static MMove.moveState state;
    /// <summary>
    /// Swipe result from inputClick, consumed by TouchButton. Move also rewrites it to the current
    /// heading every move frame, and TouchButton ignores that because the heading already equals
    /// rabitState.
    /// </summary>
    public static MMove.touchState touch;
    /// <summary>
    /// While false, keyboard and swipe input are not read. Drop clears it during a drop and
    /// teleport clears it; the none state and the end of a stun set it back.
    /// </summary>
    public static bool isRabbitInput = false;
    private BoxCollider rabbitCollider;
    public GameObject rabbit;


    private Vector2 m_MouseDownPos;
    private Vector2 m_MouseUpPos;

    private float m_ResultAbsX;
    private float m_ResultAbsY;



    /// <summary>
    /// At most one rotation flag is true at a time: starting one clears canTurn, and canTurn only
    /// returns when that rotation finishes.
    /// </summary>
    bool R_90Rotate;
    bool R_M90Rotate;
    bool R_180Rotate;
    /// <summary>
    /// Euler angles captured when a turn starts; the lerp runs from here to here plus the turn
    /// angle.
    /// </summary>
    Vector3 R_CurrentPos;
    bool canTurn;
    float m_Time;
    /// <summary>
    /// Shared progress for all three rotations, advanced by a fixed 0.15 per frame rather than by
    /// elapsed time.
    /// </summary>
    float Lerp_Time;
    public static bool Move_OnOff = false;
    float m_StunTime;

    Vector3 pos;
    private Animation Rabbit_Anim;
    /// <summary>
    /// Gates the flounder crossfade to the first drop frame; Drop sets it back to true on landing
    /// and on teleport.
    /// </summary>
    public static bool isFlounder;
    private bool isTeleportAnim;
    /// <summary>
    /// isSound and isRunSound make the stop, fall, hole-out and run sounds play once per state
    /// entry instead of every frame.
    /// </summary>
    private bool isSound;
    private bool isRunSound;

    public SoundManager RabbitSound;
    



    /// <summary>
    /// Static fields keep their values across scene loads, so they are reset here before Start
    /// runs.
    /// </summary>
    void Awake()
    {
        state = MMove.moveState.none;
        touch = MMove.touchState.none;
        isFlounder = true;
        isTeleportAnim = true;
        isSound = true;
        isRunSound = true;
    }

    void Start()
    {
        canTurn = true;
        Lerp_Time = 0;
        m_Time = 0;
        Move_OnOff = false;
        Rabbit_Anim = GetComponent<Animation>();

        R_90Rotate = false;
        R_M90Rotate = false;
        R_180Rotate = false;
        
        R_CurrentPos = Vector3.zero;
        m_StunTime = 0f;
        isRabbitInput = true;

        // The collider belongs to the rabbit object, not necessarily this one; drop, teleport and
        // none switch its isTrigger.
        rabbitCollider = rabbit.GetComponent<BoxCollider>();


      
    }

   

    void Update()
    {
        // All state handling sits behind either UI's Input_Stop flag; the fall-death check at the
        // end runs regardless.
        if (Game_UI.Input_Stop == true || Tutorial_UI.Input_Stop == true) 
        {
            if(isRabbitInput == true)
            {
                // inputClick runs first, so a swipe released this frame is already in touch when
                // TouchButton reads it.
                inputClick();
                TouchButton();
            }
            else
            {
                if(state == MMove.moveState.stun)
                {
                    // Stun counts up only while input is off. With RabbitStunDelay 2, after about
                    // 2 s everything resets to none and input returns.
                    m_StunTime += Time.smoothDeltaTime;
                    Rabbit_Anim.CrossFade("Rabbit_Stun");

                    if(m_StunTime > RabbitStunDelay)
                    {
                        state = MMove.moveState.none;
                        Move.rabitState = Move.rabbitMoveState.none;
                        touch = MMove.touchState.none;
                        isRabbitInput = true;
                        m_StunTime = 0;
                    }
                }
            }

            if (state == MMove.moveState.none)
            {

                // These resets repeat every frame while idle, undoing whatever drop or teleport
                // left on the collider, heading and input flags.
                rabbitCollider.isTrigger = false;
                Move.rabitState = Move.rabbitMoveState.none;
                touch = MMove.touchState.none;
                Bubble.SetActive(false);

                isRunSound = true;
                isRabbitInput = true;
                isTeleportAnim = true;
                // isSound is armed by move and falldown, so the run-stop sound fires only on the
                // first idle frame after them.
                if(isSound == true)
                {
                    RabbitSound.Rabbit_RunStop();
                }
                isSound = false;

                //난 숨쉬고 있다!
                if (m_Time < 4)
                {
                    Rabbit_Anim.Play("Rabbit_Idle01");
                }
                // m_Time counts idle seconds: Idle01 restarts each frame before 4 s, Idle02
                // crossfades in from 4 s, and at 6.5 s the cycle starts over.
                m_Time += Time.smoothDeltaTime;

                if (m_Time >= 4)
                {
                    Rabbit_Anim.CrossFade("Rabbit_Idle02");
                    if (m_Time >= 6.5f)
                    {
                        m_Time = 0;
                    }
                }
            }

            else if (state == MMove.moveState.move)
            {
                Bubble.SetActive(true);
                isSound = true;
                // isRunSound is re-armed by none, drop, death and each finished rotation, so a
                // turn made mid-run starts the run sound again.
                if (isRunSound == true)
                {
                    RabbitSound.Rabbit_RunSound();
                }
                
                isRunSound = false;

                //난 뛰고 있다!
                Rabbit_Anim.CrossFade("Rabbit_Jump");
            }

            else if (state == MMove.moveState.drop)
            {
                isRunSound = true;
                // The rabbit collider stays a trigger through drop and falldown; only none or
                // teleport make it solid again.
                rabbitCollider.isTrigger = true;

                if(isSound == true)
                {
                    RabbitSound.Rabbit_HoleFallSound();
                    isSound = false;
                }
               

                if (isFlounder == true)
                {
                     
                    Rabbit_Anim["Rabbit_Flounder"].speed = 1.1f;
                    Rabbit_Anim.CrossFade("Rabbit_Flounder");
                }
                isFlounder = false;

                


            }
            else if (state == MMove.moveState.falldown)
            {
                // Arming isSound here lets the following none state play the run-stop sound, or a
                // teleport play the hole-out sound.
                isSound = true;
            }
            else if(state == MMove.moveState.teleport)
            {
                // Teleport snaps the model to face up in one step from its recorded facing; for
                // example, left turns +90°. Up needs no turn, and none has no case.
                switch(Move.rabbit_R_State)
                {
                    case Move.rabbitRotateState.left:
                        transform.Rotate(0, 90, 0);
                        break;

                    case Move.rabbitRotateState.down:
                        transform.Rotate(0, 180, 0);
                        break;

                    case Move.rabbitRotateState.right:
                        transform.Rotate(0, -90, 0);
                        break;

                }

                Move.rabitState = Move.rabbitMoveState.up;
                Move.rabbit_R_State = Move.rabbitRotateState.up;
                // Heading ends as none and facing as up, so the next up input moves without a
                // turn.
                Move.rabitState = Move.rabbitMoveState.none;
                touch = MMove.touchState.none;
                // Input stays off while in teleport; the none branch is what turns it back on.
                isRabbitInput = false;
                rabbitCollider.isTrigger = false;

                if(isSound == true)
                {
                    RabbitSound.Rabbit_HoleOutSound();
                    isSound = false;
                }

                if(isTeleportAnim == true)
                {
                    
                    Rabbit_Anim.CrossFade("Rabbit_Teleport");
                }
                // Cleared after the first teleport frame so the crossfade is not restarted; the
                // none state re-arms it.
                isTeleportAnim = false;
            }
            else if(state == moveState.death)
            {
                isRunSound = true;

                // Death lasts one frame: state becomes GameOver below, so the die sound, crossfade
                // and vibration run once.
                RabbitSound.Rabbit_DieSound();
                
                isSound = false;

                Rabbit_Anim.CrossFade("Rabbit_Die");
                state = MMove.moveState.GameOver;

                Game_UI.isDead = true;

                if(SaveDate.Static_Vibration == true)Handheld.Vibrate();

                // Turning Game_UI's Input_Stop off stops the whole state block on later frames,
                // unless Tutorial_UI's flag is still true.
                Game_UI.Input_Stop = false;


            }

        }

        // Checked every frame outside the Input_Stop gate; the death it sets is acted on only
        // while that gate is open.
        if (transform.position.y <= -10)
        {
          
            state = MMove.moveState.death;
        }
    }

    /// <summary>
    /// Turns at most one direction input per frame into a heading and, if needed, a rotation. A
    /// direction equal to the current heading is ignored. The rotation is picked from the current
    /// facing: facing left and pressing up sets R_90Rotate (+90° yaw), and facing down sets
    /// R_180Rotate. The rotation lerps below advance only while this method is called, so a turn
    /// pauses whenever isRabbitInput is false.
    /// </summary>
    void TouchButton()
    {
        // isTurned keeps a later direction check in the same frame from overriding an earlier one,
        // so up wins over down, left and right.
        bool isTurned = false;

        // While a rotation runs, canTurn is false and no new direction is accepted.
        if (canTurn == true)
        {

            if (Input.GetKeyDown(KeyCode.UpArrow) || MMove.touch == MMove.touchState.up)
            {
                if (Move.rabitState != Move.rabbitMoveState.up)
                {
                    if(isSound == true)
                    {
                        RabbitSound.Rabbit_TurnSound();
                    }
                  

                    switch (Move.rabbit_R_State)
                    {

                        case Move.rabbitRotateState.left:
                            R_90Rotate = true;

                            break;

                        case Move.rabbitRotateState.down:
                            R_180Rotate = true;

                            break;

                        case Move.rabbitRotateState.right:
                            R_M90Rotate = true;
                            break;


                    }

                    // canTurn stays true when already facing up, such as after stopping at a wall,
                    // because no rotation was started.
                    if (Move.rabbit_R_State != Move.rabbitRotateState.up)
                        canTurn = false;


                    Move.rabitState = Move.rabbitMoveState.up;
                    Move.rabbit_R_State = Move.rabbitRotateState.up;
                    state = MMove.moveState.move;
                    // Sampled in the same frame the rotation flag is set, before any lerp step
                    // changes the angles.
                    R_CurrentPos = transform.eulerAngles;
                    isTurned = true;
                }
            }

            if (!isTurned && (Input.GetKeyDown(KeyCode.DownArrow) || MMove.touch == MMove.touchState.down))
            {

                if (Move.rabitState != Move.rabbitMoveState.down)
                {
                    if(isSound == true)
                    {
                        RabbitSound.Rabbit_TurnSound();
                    }
                    

                    // Down uses the same scheme: facing right is +90°, facing up is 180°, facing
                    // left is -90°.
                    switch (Move.rabbit_R_State)
                    {

                        case Move.rabbitRotateState.right:
                            R_90Rotate = true;
                            break;

                        case Move.rabbitRotateState.up:
                            R_180Rotate = true;
                            break;

                        case Move.rabbitRotateState.left:
                            R_M90Rotate = true;
                            break;

                    }

                    if (Move.rabbit_R_State != Move.rabbitRotateState.down)
                        canTurn = false;

                    Move.rabitState = Move.rabbitMoveState.down;
                    Move.rabbit_R_State = Move.rabbitRotateState.down;
                    state = MMove.moveState.move;
                    R_CurrentPos = transform.eulerAngles;
                    isTurned = true;
                }
            }

            if (!isTurned && (Input.GetKeyDown(KeyCode.LeftArrow) || MMove.touch == MMove.touchState.left))
            {
                if (Move.rabitState != Move.rabbitMoveState.left)
                {
                    if(isSound == true)
                    {
                        RabbitSound.Rabbit_TurnSound();
                    }
                    

                    switch (Move.rabbit_R_State)
                    {

                        case Move.rabbitRotateState.down:
                            R_90Rotate = true;

                            break;

                        case Move.rabbitRotateState.right:
                            R_180Rotate = true;

                            break;

                        case Move.rabbitRotateState.up:
                            R_M90Rotate = true;
                            break;

                    }

                    if (Move.rabbit_R_State != Move.rabbitRotateState.left)
                        canTurn = false;

                    Move.rabitState = Move.rabbitMoveState.left;
                    Move.rabbit_R_State = Move.rabbitRotateState.left;
                    state = MMove.moveState.move;
                    R_CurrentPos = transform.eulerAngles;
                    isTurned = true;

                }
            }

            if (!isTurned && (Input.GetKeyDown(KeyCode.RightArrow) || MMove.touch == MMove.touchState.right))
            {
                if (Move.rabitState != Move.rabbitMoveState.right)
                {
                    if (isSound == true)
                    {
                        RabbitSound.Rabbit_TurnSound();
                    }
                    

                    switch (Move.rabbit_R_State)
                    {

                        case Move.rabbitRotateState.up:
                            R_90Rotate = true;

                            break;

                        case Move.rabbitRotateState.left:
                            R_180Rotate = true;

                            break;

                        case Move.rabbitRotateState.down:
                            R_M90Rotate = true;

                            break;

                    }

                    if (Move.rabbit_R_State != Move.rabbitRotateState.right)
                        canTurn = false;

                    Move.rabitState = Move.rabbitMoveState.right;
                    Move.rabbit_R_State = Move.rabbitRotateState.right;
                    state = MMove.moveState.move;
                    R_CurrentPos = transform.eulerAngles;

                }
            }

        }
        //우회전 90도
        if (R_90Rotate)
        {
            // Vector3.Lerp clamps t to 1, so the last frame lands exactly on the target yaw.
            // Trace: t goes 0, 0.15 and on to 1.05. On the eighth frame t is 1.05, the flag clears
            // and canTurn returns. The increment after the reset leaves Lerp_Time at 0.15 for the
            // next turn.
            transform.eulerAngles = Vector3.Lerp(R_CurrentPos, R_CurrentPos + new Vector3(0, 90, 0), Lerp_Time);


            if (Lerp_Time > 1)
            {
                Lerp_Time = 0;
                R_90Rotate = false;
                canTurn = true;
                isRunSound = true;
            }

            // 9/60f is 0.15 per frame, so a turn takes eight frames, about 0.13 s at 60 fps.
            Lerp_Time += 9/60f;
        }


        //반회전
        if (R_180Rotate)
        {
            // A half turn covers 180° in the same eight frames, so it turns twice as far per
            // frame.
            transform.eulerAngles = Vector3.Lerp(R_CurrentPos, R_CurrentPos + new Vector3(0, 180, 0), Lerp_Time);


            if (Lerp_Time > 1)
            {
                Lerp_Time = 0;
                R_180Rotate = false;
                canTurn = true;
                isRunSound = true;
            }

            Lerp_Time += 9/60f;
        }

        //좌회전
        if (R_M90Rotate)
        {
            // Lerp runs from R_CurrentPos to 90° less, for example from 0 to -90, which
            // eulerAngles reports as 270 on later reads.
            transform.eulerAngles = Vector3.Lerp(R_CurrentPos, R_CurrentPos + new Vector3(0, -90, 0), Lerp_Time);


            if (Lerp_Time > 1)
            {
                Lerp_Time = 0;
                R_M90Rotate = false;
                canTurn = true;
                isRunSound = true;
            }

            Lerp_Time += 9/60f;
        }

    }




    /// <summary>
    /// Reads a mouse drag: the press position is stored, and on release the larger of the two axis
    /// deltas picks the direction. For example, press (100, 200) and release (180, 210) give 80
    /// against 10, and x grew, so touch becomes right. Equal deltas, including a release with no
    /// movement, leave touch unchanged. mousePosition has its origin at the bottom-left, so a
    /// rising y means up.
    /// </summary>
    void inputClick()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_MouseDownPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (isSound == true)
            {
                // The turn sound plays on every release while isSound is true, even when the swipe
                // yields no new direction.
                RabbitSound.Rabbit_TurnSound();
            }
            m_MouseUpPos = Input.mousePosition;

            m_ResultAbsX = Mathf.Abs(m_MouseDownPos.x - m_MouseUpPos.x);
            m_ResultAbsY = Mathf.Abs(m_MouseDownPos.y - m_MouseUpPos.y);

            if (m_ResultAbsX > m_ResultAbsY)
            {
                if (m_MouseDownPos.x < m_MouseUpPos.x)
                {
                    touch = MMove.touchState.right;
                }

                if (m_MouseDownPos.x > m_MouseUpPos.x)
                {
                    touch = MMove.touchState.left;
                }
            }



            if (m_ResultAbsX < m_ResultAbsY)
            {
                if (m_MouseDownPos.y < m_MouseUpPos.y)
                {
                    touch = MMove.touchState.up;
                }

                if (m_MouseDownPos.y > m_MouseUpPos.y)
                {
                    touch = MMove.touchState.down;
                }
            }
           



        }
    }





}
