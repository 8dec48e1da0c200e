/*
 * Patrols a sea horse back and forth between its start position and targetTrans.
 * m_SeaHorseMoveState 0 moves toward the target and 1 moves back. State 2 pauses for 55 frames,
 * then heads the other way as chosen from m_BeforeSeaHorseMoveState. A leg ends within 0.1 units
 * of its goal or once the dot product shows the goal is behind. SeaHorse_Animation reads the state
 * for its animation and raises rabbitCrash on hitting the rabbit, which this class turns into a
 * pause.
 */
using UnityEngine;

public class SeaHorsePatton : MonoBehaviour
{

    public Transform targetTrans;
    public SeaHorse_Animation horse;
    public Transform m_SeaHorseTrans;
    Vector3 m_StartPos;
    Vector3 m_resultPos;
    Vector3 m_returnPos;

    int rotCount = 0;
    public int m_SeaHorseMoveState = 0;
    int m_BeforeSeaHorseMoveState;
    public float m_Speed;

    // Start is called before the first frame update
    void Start()
    {

        m_SeaHorseTrans = this.gameObject.transform;
        m_StartPos = this.gameObject.transform.position;

        // Velocity vectors are fixed here as direction times m_Speed, so later movement of the
        // target is not followed.
        m_resultPos = targetTrans.position - m_SeaHorseTrans.position;
        m_resultPos.Normalize();
        m_resultPos *= m_Speed;

        m_returnPos = m_StartPos - targetTrans.position;
        m_returnPos.Normalize();
        m_returnPos *= m_Speed;

        rotCount = 0;

    }

    // Update is called once per frame
    void Update()
    {
       
        if (m_SeaHorseMoveState == 0)
        {
            rotCount = 0;
            m_SeaHorseTrans.Translate(m_resultPos * Time.smoothDeltaTime);
            if(horse.rabbitCrash == true)
            {
                m_BeforeSeaHorseMoveState = 0;
                m_SeaHorseMoveState = 2;
            }
            // A negative dot means the last step passed the target, which catches steps too large
            // to land within 0.1 units.
            if((m_SeaHorseTrans.position - targetTrans.position).magnitude <= 0.1f || Vector3.Dot(m_resultPos,targetTrans.position - m_SeaHorseTrans.position) < 0)
            {
                m_BeforeSeaHorseMoveState = m_SeaHorseMoveState;
                m_SeaHorseMoveState = 2;
                
            }
        }

        if(m_SeaHorseMoveState == 1)
        {
            rotCount = 0;
            m_SeaHorseTrans.Translate(m_returnPos * Time.smoothDeltaTime);
            if (horse.rabbitCrash == true)
            {
                m_BeforeSeaHorseMoveState = 1;
                m_SeaHorseMoveState = 2;
            }
            if ((m_SeaHorseTrans.position - m_StartPos).magnitude <= 0.1f || Vector3.Dot(m_returnPos,m_StartPos - m_SeaHorseTrans.position) < 0)
            {
                m_BeforeSeaHorseMoveState = m_SeaHorseMoveState;
                m_SeaHorseMoveState = 2;
            }

           
        }

        if (m_SeaHorseMoveState == 2)
        {
            horse.rabbitCrash = false;
            // rotCount is zeroed on every moving frame, so the pause ends on the 55th frame in
            // state 2, when it first exceeds 54.
            rotCount += 1;
            if (rotCount > 54)
            {
                if(m_BeforeSeaHorseMoveState == 0)
                {
                    m_SeaHorseMoveState = 1;
                }
                else
                {
                    m_SeaHorseMoveState = 0;

                }
            }
        }

           
        
    }
}
