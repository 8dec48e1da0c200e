/*
 * Pulses the object's scale: it grows by 0.1 on every axis each frame until a running counter
 * passes MaxValue, waits 3 seconds, shrinks by the same step until the counter drops below zero,
 * waits again, and repeats. m_IncreaseState selects growing (1), shrinking (2) or waiting (0).
 * m_BeforeState records which phase the wait followed, so the direction flips after each wait.
 */
using UnityEngine;

public class BlowFish_Increasepatton : MonoBehaviour {

    public float MaxValue;

    private Vector3 m_OriginalValue;
    private Vector3 m_ChangeValue;
    private int m_IncreaseState;
    private float m_DelayTime;
    private float m_AddValue;
    private float m_MaxValue;
    private int m_BeforeState;


    void Start()
    {
        m_OriginalValue = transform.transform.localScale;
        m_IncreaseState = 1;
        m_ChangeValue = transform.transform.localScale;
        m_DelayTime = 0f;
        m_AddValue = 0.1f;
        m_MaxValue = 0f;
    }

    // Update is called once per frame
    void Update () {
        if (m_IncreaseState == 1)
        {
            m_ChangeValue.x += m_AddValue;
            m_ChangeValue.y += m_AddValue;
            m_ChangeValue.z += m_AddValue;

            // The counter tracks the total added since the start, so MaxValue bounds growth above
            // the starting scale rather than the absolute scale. With MaxValue 1, growth stops
            // after about ten or eleven frames.
            m_MaxValue += m_AddValue;

            if(m_MaxValue > MaxValue)
            {
                m_BeforeState = m_IncreaseState;
                m_IncreaseState = 0;
                m_DelayTime = 0f;
            }

            transform.localScale = m_ChangeValue;
        }

        else if (m_IncreaseState == 2)
        {
            m_ChangeValue.x -= m_AddValue;
            m_ChangeValue.y -= m_AddValue;
            m_ChangeValue.z -= m_AddValue;

            m_MaxValue -= m_AddValue;

            if(m_MaxValue < 0f)
            {
                m_BeforeState = m_IncreaseState;
                m_IncreaseState = 0;
                m_DelayTime = 0f;
            }

            transform.localScale = m_ChangeValue;

            
        }
        else if (m_IncreaseState == 0)
        {
            m_DelayTime += Time.smoothDeltaTime;
            if (m_DelayTime >= 3f)
            {
                // The direction flips from whichever phase came before the wait.
                if (m_BeforeState == 1)
                    m_IncreaseState = 2;
                else
                    m_IncreaseState = 1;
            }
        }
    }
}
