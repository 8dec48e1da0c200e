/*
 * Schedules dragon lightning attacks only while checkRabbit reports fall-back time. pattonState
 * cycles 1 → 0 → 2 → 0 → 1. State 1 fires one attack and raises pattonCount to 1, state 2 fires
 * one and lowers it to 0, and state 0 waits before moving to the state the delay flags chose.
 * Static PattonNum, raised by RandomBlock, selects the attack: 0 and 1 use the easy and normal
 * flags, while 2 and above alternate Patton3 and Patton4. Each attack spawns a marker, then a
 * lightning object 1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DragonPatton : MonoBehaviour
{

    public GameObject lightning;
    public GameObject ShowAttackPoint;
    public float Delay;
    public float HighPattonTime;
    public float noneTime;

    /// <summary>
    /// Index 0 enables the attack fired in state 1 and index 1 the one fired in state 2. For Hard
    /// and Crazy, index 1 instead enables the delayed follow-up strike.
    /// </summary>
    public bool[] EasyPatton = new bool[2];
    public bool[] NormalPatton = new bool[2];
    public bool[] HardPatton = new bool[2];
    public bool[] CrazyPatton = new bool[2];

    /// <summary>
    /// Static, so RandomBlock can raise it on pickup. It is never lowered here.
    /// </summary>
    public static int PattonNum;

    public UpPrison checkRabbit;

    /// <summary>
    /// Set when state 1 or 2 ends, and read by DelayPatton to pick the state to return to.
    /// </summary>
    private bool patton1Delay;
    private bool patton2Delay = false;
    

    private bool isBolt;
    private bool isPatton3;

    /// <summary>
    /// 0 is the wait, 1 the first attack, 2 the second attack.
    /// </summary>
    public int pattonState;

    //크레이지 패턴의 순서
    private bool CrazyPattonChange;


    private Vector3 lightningPos;//번개가 나는 위치이다

    /// <summary>
    /// Moves between 0 and 1: Patton1 adds one and Patton2 removes one, and these values drive the
    /// state changes in Update.
    /// </summary>
    private int pattonCount;//패턴이 작동된 숫자를 카운트


    /// <summary>
    /// One timer shared by the wait and both attacks. Each resets it when done, so the next phase
    /// starts from 0.
    /// </summary>
    private float m_Time;

    private float PattonChangeTime = 0;//패턴 바뀌는 시간

    // Use this for initialization
    void Start()
    {


        pattonCount = 0;
        //패턴의 상태를 1로 초기화한다.
        pattonState = 1;
        patton1Delay = true;

        //패턴의 딜레이를 논하는 시간 초기화
        m_Time = 0;

        PattonChangeTime = 0;

        isBolt = true;
        isPatton3 = true;

        PattonNum = 0;
        CrazyPattonChange = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This accumulator is counted up and reset but never read.
        PattonChangeTime += Time.smoothDeltaTime;


        // Attacks run only while the prison reports its fall-back time; otherwise the attack
        // counters stay frozen.
        if (checkRabbit.is_FallBackTime)
        {

            // These are separate ifs, so when DelayPatton switches state, the new state's block
            // also runs in the same frame.
            if (pattonState == 0)
            {
                DelayPatton();

            }
            if (pattonState == 1)
            {
                // Example: Patton1 fires at 0.7 s and sets the count to 1. On the next frame this
                // switches to the wait and queues state 2.
                if (pattonCount >= 1)
                {
                    pattonState = 0;
                    patton1Delay = false;
                    patton2Delay = true;
                }
                if (pattonCount < 1)
                {
                    Patton1();
                }

            }

            if (pattonState == 2)
            {
                if (pattonCount <= 0)
                {
                    pattonState = 0;
                    patton2Delay = false;
                    patton1Delay = true;
                }

                   
                if (pattonCount >= 1)
                {
                    // Patton2 is a void method, not an IEnumerator; started by name, the engine
                    // simply runs it, once each frame while this state lasts.
                    StartCoroutine("Patton2");
                }

            }
        }

        
    }

    /// <summary>
    /// Adds frame time and fires once at 0.7 s. With noneTime 2, attacks land about 2.7 s apart:
    /// 0.7 s in state 1, a 2 s wait, then 0.7 s in state 2.
    /// </summary>
    void Patton1()
    {
        m_Time += Time.smoothDeltaTime;
        if (m_Time >= 0.7f)
        {
            pattonCount += 1;
            m_Time = 0;

            if (PattonNum == 0)
            {
                if (EasyPatton[0] == true)
                {
                    Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
                    StartCoroutine(makeBolt());

                }
            }
            else if (PattonNum == 1)
            {
                if (NormalPatton[0] == true)
                {
                    Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
                    StartCoroutine(makeBolt());
                }
                
            }
            else if (PattonNum >= 2)
            {
                // The flag is shared with Patton2, so at level 2 and above the attacks alternate
                // Patton3, Patton4, Patton3, and so on across both phases.
                if(CrazyPattonChange == true)
                {
                    Patton3();
                    CrazyPattonChange = false;
                }

                else if (CrazyPattonChange == false)
                {
                    Patton4();
                    CrazyPattonChange = true;
                }
                
            }

        }
    }
 

    /// <summary>
    /// Mirror of Patton1, using the index-1 flags and lowering pattonCount.
    /// </summary>
    void Patton2()
    {
        m_Time += Time.smoothDeltaTime;
        if (m_Time >= 0.7f)
        {
            pattonCount -= 1;
            m_Time = 0;

            if (PattonNum == 0)
            {
                if (EasyPatton[1] == true)
                {
                    Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
                    StartCoroutine(makeBolt());
                }
            }
            else if (PattonNum == 1)
            {
                if (NormalPatton[1] == true)
                {
                    Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
                    StartCoroutine(makeBolt());
                }
            }

            else if (PattonNum >= 2)
            {
                if (CrazyPattonChange == true)
                {
                    Patton3();
                    CrazyPattonChange = false;
                }

                else if (CrazyPattonChange == false)
                {
                    Patton4();
                    CrazyPattonChange = true;
                }
            }


        }
    }

    /// <summary>
    /// Waits noneTime seconds and then returns to whichever pattern the delay flags queued; at
    /// normal difficulty the wait is 1 s.
    /// </summary>
    void DelayPatton()
    {
        Debug.Log(noneTime);
        m_Time += Time.smoothDeltaTime;
        float delayTime = noneTime;
        if(PattonNum == 1)
        {
            delayTime = 1;
        }

        // If the wait is 0 or less, the delay ends on its first frame.
        if (m_Time >= delayTime)
        {
            m_Time = 0;

            if (patton1Delay == true)
            {
                pattonState = 1;
            }
            else if (patton2Delay == true)
            {
                pattonState = 2;
            }
        }
    }

    /// <summary>
    /// The first strike runs only if HardPatton[0] is set. The follow-up coroutine is started every
    /// time and checks HardPatton[1] after HighPattonTime.
    /// </summary>
    void Patton3()
    {
        if (HardPatton[0] == true)
        {
            Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
            StartCoroutine(makeBolt());
        }
        StartCoroutine(Patton3_2Drop());


    }

    /// <summary>
    /// Same as Patton3 but uses the CrazyPatton flags.
    /// </summary>
    void Patton4()
    {
        if (CrazyPatton[0] == true)
        {
            Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
            StartCoroutine(makeBolt());
        }
        StartCoroutine(Patton4_2Drop());


    }


    /// <summary>
    /// The bolt is placed at this object's position read after the 1 s wait, so it lands where the
    /// dragon is then, not where the marker appeared.
    /// </summary>
    IEnumerator makeBolt()
    {
        isBolt = false;

        yield return new WaitForSeconds(1);
        Instantiate(lightning, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        isBolt = true;
        
      
    }


    /// <summary>
    /// Each call starts its own coroutine, so follow-ups can overlap when HighPattonTime exceeds
    /// the spacing between attacks.
    /// </summary>
    IEnumerator Patton3_2Drop()
    {
        isPatton3 = false;
        yield return new WaitForSeconds(HighPattonTime);
        if (HardPatton[1] == true)
        {
            Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
            StartCoroutine(makeBolt());
        }
        isPatton3 = true;
    }

    IEnumerator Patton4_2Drop()
    {
        isPatton3 = false;
        yield return new WaitForSeconds(HighPattonTime);
        if (CrazyPatton[1] == true)
        {
            Instantiate(ShowAttackPoint, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(-90, 0, 0));
            StartCoroutine(makeBolt());
        }
        isPatton3 = true;
    }


}
