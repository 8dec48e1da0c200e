/*
 * Drives a turtle enemy as a numbered pattern state machine over its NavMeshAgent and its
 * Animation clips. Each frame Update first reads Turtle_MoveCheck.rabbitCheck. Without the rabbit,
 * the turtle walks home (pattern 4) and idles once within 0.5 units of its start (pattern 0). With
 * the rabbit, PattonManager advances the timers and switches patterns, and a fresh sighting
 * restarts at pattern 1. Update then runs the current pattern's branch: 1 chases, 2 aims and
 * rushes, 3 stops and lays an egg through CreateEgg and GetTargetPos.
 */
using UnityEngine;



public class TurtlePatton : MonoBehaviour {
    public Turtle_MoveCheck m_Turtle_MoveRealization;
    public Transform Target;
    public GameObject Egg;
    public Transform EggPoint;
    private Transform m_TargetPos;
    private NavMeshAgent m_TurtleNav;
    private float m_OriginalSpeed;
    private int m_TurtlePatton;
    /// <summary>
    /// 0 means the next delay leads to a rush, 1 to an egg. It becomes 1 after a rush only when
    /// PosibleCreateEgg is set, and returns to 0 after the egg.
    /// </summary>
    private int m_PattonCycle;
    /// <summary>
    /// Seconds of chasing before each rush or egg. Example with 4: chase 4 s, rush 5 s, chase 4 s,
    /// egg 2 s, then repeat.
    /// </summary>
    public int PattonDelay;
    public bool PosibleRush;
    public bool PosibleCreateEgg;
    bool m_IsPatton1Move;
    private bool m_CanRushAnim;
    private bool m_CanCreateEgg;
    bool isTurtleMove;

    Vector3 originalPos;

    bool isRunReadyAnim;
    bool isDungAnim;
    private float m_Time;
    float m_WakeupTime;
    /// <summary>
    /// 1 while the 3-second pause after a close-range rush animation runs; 0 lets the next close
    /// approach trigger it again.
    /// </summary>
    int TurtleWakeUp;

    Animation Turtle_Animation;

    public SoundManager Turtle_Sound;
    bool isSound;

    // Use this for initialization
    void Start()
    {
        m_TurtleNav = gameObject.GetComponent<NavMeshAgent>();
        Turtle_Animation = GetComponent<Animation>();
        m_CanRushAnim = true;

        m_CanCreateEgg = true;

        m_PattonCycle = 0;

        m_OriginalSpeed = m_TurtleNav.speed;
        m_Time = 0;

        m_TurtlePatton = 0;

        Turtle_Animation["Turtle_Rush"].wrapMode = WrapMode.Loop;

        isTurtleMove = false;

        originalPos = transform.position;

        m_IsPatton1Move = true;

        TurtleWakeUp = 0;

        isRunReadyAnim = true;

        isDungAnim = true;

        isSound = true;
        m_WakeupTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Losing the rabbit leaves timers and flags as they are and only marks that a fresh chase
        // must begin on the next sighting.
        if (m_Turtle_MoveRealization.rabbitCheck == false )
        { 
            isTurtleMove = true;
            
            if (Vector3.Distance(originalPos, transform.position) >= 0.5f)
            {
                
                m_TurtlePatton = 4;
            }
            else if(Vector3.Distance(originalPos, transform.position) <= 0.5f)
            {
                m_TurtlePatton = 0;
            }
        }
        else if (m_Turtle_MoveRealization.rabbitCheck == true)
        {
            // PattonManager runs before the pattern branches, so any switch it makes takes effect
            // in the same frame.
            PattonManager();
            // A new sighting overrides whatever PattonManager chose and starts a clean chase cycle
            // with m_Time at 0.
            if (isTurtleMove == true)
            {
                m_TurtlePatton = 1;
                m_Time = 0;
                isTurtleMove = false;
                m_CanRushAnim = true;
                m_CanCreateEgg = true;
                m_PattonCycle = 0;
                m_IsPatton1Move = true;
                
            }
        }

        


       
        if (m_TurtlePatton == 0) //기본 대기모습
        {
            // Idle cycle: Turtle_Idle for 3 s, then Turtle_Idle02 until 6.5 s, then restart.
            m_Time += Time.smoothDeltaTime;

            isRunReadyAnim = true;

            isDungAnim = true;

            if(m_Time < 3)
            { 
                Turtle_Animation.CrossFade("Turtle_Idle");
            }
            else if (m_Time >= 3)
            {
                // Without a Turtle_Idle02 clip, the previous animation keeps playing during the
                // second phase.
                if (Turtle_Animation.GetClip("Turtle_Idle02") != null)
                {
                    Turtle_Animation.CrossFade("Turtle_Idle02");
                }
                if (m_Time >= 6.5f)
                {
                    m_Time = 0;
                }
            }
        }
        //---------------------------------------------
        else if (m_TurtlePatton == 1) //돌진패턴, 알낳는거 두가지가 섞인 패턴
        {
            Turtle_Animation["Turtle_Run"].speed = 1f;

            // Re-arms the rush sound so that each rush plays it once.
            isSound = true;

            if (m_IsPatton1Move == true)
            {
                Turtle_Animation.CrossFade("Turtle_Run");
                m_TurtleNav.speed = m_OriginalSpeed;
                // The destination is refreshed every frame so the agent follows a moving target.
                m_TurtleNav.destination = Target.position;
            }

            // Within 2 units: stop re-targeting and play the rush animation once, then wait 3
            // seconds (TurtleWakeUp equals 1) before chasing again.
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

            // Rush timeline on m_Time, which PattonManager advances. From 0 to 2 s the agent
            // stands still but keeps aiming at the target. From 2 to 3 s it runs at speed 6 toward
            // the last aimed spot. From 3 s the rush animation plays once, and at 5 s
            // PattonManager ends the rush.
            if (m_Time < 2)
            {
                m_CanRushAnim = true;
                m_TurtleNav.speed = 0;
                m_TurtleNav.destination = Target.position;

                if (isRunReadyAnim)
                {
                    Turtle_Animation.CrossFade("Turtle_RunReady");
                }

                isRunReadyAnim = false;
            }
            else if (m_Time >= 2 && m_Time < 3)
            {
                if (isSound)
                {
                    Turtle_Sound.Turtle_RushSound();
                    isSound = false;
                }
                m_TurtleNav.speed = 6;
                Turtle_Animation.CrossFade("Turtle_Run");
            }
            else if (m_Time >= 3 && m_CanRushAnim == true)
            {
                Turtle_Sound.Turtle_AttackSound();
                Turtle_Animation.CrossFade("Turtle_Rush");
                m_CanRushAnim = false;
            }
        }
        else if (m_TurtlePatton == 3) //알 낳음
        {
            // Egg pattern: the agent stops, and the dung animation and egg sound start on its
            // first frame. This branch advances m_Time itself, since PattonManager only reads it
            // for pattern 3.
            m_TurtleNav.speed = 0;

            m_Time += Time.smoothDeltaTime;

            if (isDungAnim == true)
            {
                Turtle_Sound.Turtle_EggSound();
                Turtle_Animation.CrossFade("Turtle_Dung");
            }

            isDungAnim = false;

            // One egg per egg pattern; m_CanCreateEgg is set again when the pattern ends or the
            // rabbit is seen again.
            if (m_Time > 1 && m_CanCreateEgg == true)
            {
                
                CreateEgg();
            }
        }
        else if(m_TurtlePatton == 4) //되돌아가기
        {
            m_TurtleNav.speed = m_OriginalSpeed;
            m_TurtleNav.destination = originalPos;
            Turtle_Animation["Turtle_Run"].speed = 1f;
            Turtle_Animation.CrossFade("Turtle_Run");
        }

        
        
    }

    #region 패턴 관리 메서드
    private void PattonManager() //패턴에 대한 지침, 모드별로 설정해둠. - 조건을 맞추면 패턴이 발동된다.
    {
        if (m_TurtlePatton == 1) //패턴1의 실행 내용. 정해진 시간이 누적될 시 패턴2번이나 패턴3번을 발동한다.
        {
            m_Time += Time.smoothDeltaTime;
            // PattonDelay is an int compared against seconds summed from smoothDeltaTime.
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

                // With rushing off and eggs on, this overrides the cycle so every delay ends in an
                // egg; with both off, the turtle only chases and the timer restarts after each
                // delay.
                if(PosibleRush == false && PosibleCreateEgg == true) //은밀한 보스 모드일 경우
                {
                    m_TurtlePatton = 3;
                }
            }
        }
        else if (m_TurtlePatton == 2)
        {
            m_Time += Time.smoothDeltaTime;
            // After 5 s of rushing, returns to chasing and re-arms the flags for the next rush.
            if (m_Time > 5f)
            {
                if(PosibleCreateEgg == true) //까꿍 모드에서는 알을 생성하지 않는다.
                {
                    m_PattonCycle = 1;
                }
                m_TurtlePatton = 1;
                m_CanRushAnim = true;
                isRunReadyAnim = true;
                m_Time = 0;
            }

        }
        else if (m_TurtlePatton == 3)
        {
            // Ends the egg pattern 2 s after it began, which is 1 s after the egg.
            if (m_Time > 2)
            {
                m_PattonCycle = 0;
                m_TurtlePatton = 1;
                m_CanCreateEgg = true;
                m_Time = 0;
                isDungAnim = true;
            }
        }
    }
    #endregion

    #region 알 생성

    private void CreateEgg() //알 생성.
    {
        m_TargetPos = GetTargetPos();
        // GetTargetPos returns null when the downward ray hits nothing or hits only a NavMeshBake
        // collider; then no egg is laid.
        if (m_TargetPos != null)
        {
            // The egg is placed 0.5 above the hit object's transform position, not above the ray's
            // hit point.
            Instantiate(Egg, new Vector3(m_TargetPos.position.x, m_TargetPos.position.y + 0.5f, m_TargetPos.position.z), Quaternion.identity);
        }
        m_CanCreateEgg = false;
    }

    private Transform GetTargetPos()
    {
        Vector3 dir = Vector3.down;
        RaycastHit hitInfo;

        Transform tar = null;

        // Looks at most 0.5 units straight down from EggPoint.
        if (Physics.Raycast(EggPoint.position, dir, out hitInfo, 0.5f))
        {
            if (hitInfo.collider.tag != "NavMeshBake")
            {
                tar = hitInfo.collider.transform;
            }
        }

        // Debug line only; it has no effect on the result.
        Debug.DrawRay(EggPoint.position, dir * 0.5f, Color.red);

        return tar;
    }
    #endregion
}
