/*
 * Grows the object uniformly during fall-back time at AddValue / MaxValue per second until its x
 * scale reaches AddValue. From scale 0, AddValue 2 and MaxValue 4 give 0.5 per second and full
 * size after 4 seconds.
 */
using UnityEngine;

public class Puffer_Increase : MonoBehaviour {

    public float MaxValue;
    public float AddValue;
    public UpPrison m_ChceckRabbit;

    private float m_Time;
    private float secondValue;

    void Start()
    {
        secondValue = AddValue / MaxValue;
    }
    // Update is called once per frame
    void Update()
    {
            if (transform.localScale.x < AddValue && m_ChceckRabbit.is_FallBackTime)
            {
                transform.localScale += new Vector3(secondValue * Time.smoothDeltaTime, secondValue * Time.smoothDeltaTime, secondValue * Time.smoothDeltaTime);
            }
    }
}
