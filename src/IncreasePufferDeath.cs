/*
 * Sets MMove's shared state to death if, during fall-back time, the elapsed seconds reach the
 * puffer's MaxValue before the rabbit has entered this trigger.
 */
using UnityEngine;

public class IncreasePufferDeath : MonoBehaviour {

    public Puffer_Increase checkTime;
    public UpPrison startTime;

    private bool checkRabbit;
    private float m_Time;

    // Use this for initialization
    void Start () {
        m_Time = 0f;
        checkRabbit = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (startTime.is_FallBackTime)
        {
            m_Time += Time.smoothDeltaTime;
            if (m_Time >= checkTime.MaxValue && !checkRabbit)
            {
                MMove.state = MMove.moveState.death;
            }
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        // The flag is set once and never cleared, so a single entry blocks the death check from
        // then on.
        if (coll.tag == "Rabbit")
            checkRabbit = true;
    }
}
