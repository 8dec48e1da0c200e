/*
 * Runs a boss variant of the turtle pattern machine that starts hidden and held in the air. Awake
 * hides TurtleMesh, Start disables the NavMeshAgent and gravity, and Update shows the mesh once
 * StageRabbitPos.PracticeStage is 10. Each frame Ray checks for ground below the boss; while
 * UpPrison's checkRabbit is set, gravity drops it, and on landing navigation takes over. The rest
 * of Update follows TurtlePatton: without the rabbit the boss returns home or idles, and with it
 * PattonManager switches between chasing (pattern 1) and rushing (pattern 2) on m_Time. Touching
 * the rabbit kills it.
 */
using UnityEngine;

public class Turtle_Boss : MonoBehaviour {

    public Turtle_MoveCheck m_Turtle_MoveRealization;
    public Transform Target;
    public GameObject Egg;
    private Transform m_TargetPos;
    /// <summary>
    /// Read in Start while the agent is disabled; restored whenever the boss chases or returns.
    /// </summary>
    private float m_OriginalSpeed;
    private int m_TurtlePatton;
    private int m_PattonCycle;
    private bool m_IsPatton1Move;
    private bool m_CanRushAnim;
    public int PattonDelay;
    public bool PosibleRush;
    public bool PosibleCreateEgg;
    bool isTurtleMove;
    
    Vector3 originalPos;
    private float m_Time;
    Animation Turtle_Animation;
    Rigidbody Turtle_Rigidbody;

    private NavMeshAgent m_TurtleNav;

    /// <summary>
    /// Its checkRabbit lets Ray turn on gravity while the boss is still airborne.
    /// </summary>
    public UpPrison m_CheckRabbit;

    public GameObject TurtleMesh;

    bool isRunReadyAnim;

    public SoundManager Turtle_Sound;
    bool isSound;

    float m_WakeupTime;
    int TurtleWakeUp;
    // Use this for initialization

    void Awake()
    {
        TurtleMesh.SetActive(false);
        
    }

    

    void Start()
    {
        m_TurtleNav = gameObject.GetComponent<NavMeshAgent>();
        Turtle_Animation = GetComponent<Animation>();
        Turtle_Rigidbody = GetComponent<Rigidbody>();

        m_CanRushAnim = true;

        m_PattonCycle = 0;

        m_OriginalSpeed = m_TurtleNav.speed;
        m_Time = 0;

        m_TurtlePatton = 0;

        Turtle_Animation["Turtle_Rush"].wrapMode = WrapMode.Loop;

        isTurtleMove = false;

        originalPos = transform.position;

        m_IsPatton1Move = true;

        isRunReadyAnim = true;
        m_TurtleNav.enabled = false;
        Turtle_Rigidbody.useGravity = false;

        isSound = true;
        m_WakeupTime = 0;
        TurtleWakeUp = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Ray runs first, so the ground check and the switch to navigation happen before any
        // pattern sets a destination this frame.
        Ray();

        Debug.Log(m_TurtlePatton);

        // Checked every frame; nothing here hides the mesh again.
        if(StageRabbitPos.PracticeStage == 10)
        {
            TurtleMesh.SetActive(true);
            
        }

        if (m_Turtle_MoveRealization.rabbitCheck == false)
        {
            isTurtleMove = true;

            if (Vector3.Distance(originalPos, transform.position) >= 0.5f)
            {

                m_TurtlePatton = 4;
            }
            else if (Vector3.Distance(originalPos, transform.position) <= 0.5f)
            {
                m_TurtlePatton = 0;
            }
        }
        else
        {
            PattonManager();
            if (isTurtleMove == true)
            {
                m_TurtlePatton = 1;
                m_Time = 0;
                isTurtleMove = false;
                m_CanRushAnim = true;
                m_PattonCycle = 0;
            }
        }


        if (m_TurtlePatton == 0) //기본 대기모습
        {
            // Idle here is a single clip with no timer, unlike TurtlePatton's two-phase idle.
            Turtle_Animation.CrossFade("Turtle_Idle");
        }
        //---------------------------------------------
        else if (m_TurtlePatton == 1) //돌진패턴, 알낳는거 두가지가 섞인 패턴
        {
            // Pattern 1 time is counted only in PattonManager, as in TurtlePatton, so PattonDelay
            // is in real seconds.
            Turtle_Animation["Turtle_Run"].speed = 1f;
            if (m_IsPatton1Move == true)
            {
                m_TurtleNav.speed = m_OriginalSpeed;
                Turtle_Animation.CrossFade("Turtle_Run");
                m_TurtleNav.destination = Target.position;
            }

            if ((gameObject.transform.position - Target.position).magnitude < 2 && TurtleWakeUp == 0)
            {
                m_IsPatton1Move = false;
                if (m_CanRushAnim == true)
                {
                    m_WakeupTime = 0f;
                    Turtle_Sound.Turtle_AttackSound();
                    Turtle_Animation.CrossFade("Turtle_Rush");
                    m_CanRushAnim = false;
                    TurtleWakeUp = 1;
                }
            }

            if ((gameObject.transform.position - Target.position).magnitude >= 2 || TurtleWakeUp == 1)
            {

                if (TurtleWakeUp == 1)
                {
                    m_WakeupTime += Time.smoothDeltaTime;
                    if (m_WakeupTime > 3.0f)
                    {
                        m_IsPatton1Move = true;
                        m_CanRushAnim = true;
                        m_WakeupTime = 0f;
                        TurtleWakeUp = 0;
                    }
                }
            }
        }
        //-------------------------------------------------
        else if (m_TurtlePatton == 2) //돌진하는 거북이
        {
            
            Turtle_Animation["Turtle_Run"].speed = 2f;

            // Same rush timeline as TurtlePatton, with a boss-specific ready clip and no attack
            // sound at 3 s.
            if (m_Time < 2)
            {
                m_CanRushAnim = true;
                m_TurtleNav.speed = 0;
                m_TurtleNav.destination = Target.position;

                if (isRunReadyAnim)
                {
                    // isSound is re-armed here because pattern 1 in this class does not re-arm it;
                    // the rush sound then plays once at 2 s.
                    Turtle_Animation.CrossFade("TurtleBoss_RunReady");
                    isSound = true;
                }

                isRunReadyAnim = false;
            }
            else if (m_Time >= 2 && m_Time < 3)
            {
                m_TurtleNav.speed = 6;
                Turtle_Animation.CrossFade("Turtle_Run");

                if (isSound)
                {
                    Turtle_Sound.Turtle_RushSound();
                    isSound = false;
                }
            }
            else if (m_Time >= 3 && m_CanRushAnim == true)
            {
                Turtle_Animation.CrossFade("Turtle_Rush");
                m_CanRushAnim = false;
            }
        }
        else if (m_TurtlePatton == 4) //되돌아가기
        {

            m_TurtleNav.speed = m_OriginalSpeed;
            m_TurtleNav.destination = originalPos;
            Turtle_Animation["Turtle_Run"].speed = 1f;
            Turtle_Animation.CrossFade("Turtle_Run");
        }

    }

    private void PattonManager() //패턴에 대한 지침, 모드별로 설정해둠. - 조건을 맞추면 패턴이 발동된다.
    {
        if (m_TurtlePatton == 1) //패턴1의 실행 내용. 정해진 시간이 누적될 시 패턴2번이나 패턴3번을 발동한다.
        {
            m_Time += Time.smoothDeltaTime;
            if (m_Time > PattonDelay)
            {
                m_Time = 0;
                if (m_PattonCycle == 0 && PosibleRush == true)
                {
                    m_TurtlePatton = 2;

                }
                else if (m_PattonCycle == 1)
                {
                    m_TurtlePatton = 3;
                }
            }
        }
        else if (m_TurtlePatton == 2)
        {
            m_Time += Time.smoothDeltaTime;
            // A rush lasts 5.5 s here; after that the chase resumes with the rush flags re-armed.
            if (m_Time > 5.5f)
            {
                if (PosibleCreateEgg == true) //까꿍 모드에서는 알을 생성하지 않는다.
                {
                    m_PattonCycle = 1;
                }
                m_TurtlePatton = 1;
                m_CanRushAnim = true;
                isRunReadyAnim = true;
                m_Time = 0;
            }
        }
    }

    void Ray()
    {
        Vector3 dir = Vector3.down;
        RaycastHit hitInfo;

        // On touching ground, switch from physics to navigation, and make the landing point the
        // place to return to. After the Rigidbody is destroyed, the null check stops gravity
        // being set again.
        if (Physics.Raycast(transform.position, dir, out hitInfo, 0.5f))
        {
            if (!m_TurtleNav.enabled)
            {
                originalPos = transform.position;
            }
            m_TurtleNav.enabled = true;
            Destroy(Turtle_Rigidbody);
        } else if(!Physics.Raycast(transform.position, dir, out hitInfo, 0.5f) && m_CheckRabbit.checkRabbit && Turtle_Rigidbody != null) {
            Turtle_Rigidbody.useGravity = true;
        }

        Debug.DrawRay(transform.position, dir * 0.1f, Color.red);
    }
    
    /// <summary>
    /// Plays SoundManager's egg sound clip as the boss's fall sound.
    /// </summary>
    public void FallDownSound()
    {
        Turtle_Sound.Turtle_EggSound();
    }

    /// <summary>
    /// Sets the static CameraShake.shake to 1, and vibrates the device only when
    /// SaveDate.Static_Vibration is on.
    /// </summary>
    public void CameraShakePlay()
    {
        CameraShake.shake = 1;
        Debug.Log("shake");
        if (SaveDate.Static_Vibration == true)
        {
            Handheld.Vibrate();
        }
    }


    /// <summary>
    /// Any Rabbit-tagged collider entering this trigger sets the static MMove state to death.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.transform.tag == "Rabbit")
        {
            MMove.state = MMove.moveState.death;
        }
    }
}
