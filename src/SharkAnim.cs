using UnityEngine;

/// <summary>
/// Picks the shark clip from SharkPatton.sharkState: 0 swims, 1 speeds up, 2 jumps.
/// </summary>
public class SharkAnim : MonoBehaviour
{
    private Animation m_SharkAnim;
    public SharkPatton m_SharkPatton;

    // Start is called before the first frame update
    void Start()
    {
        m_SharkAnim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        if(m_SharkPatton.sharkState == 0)
        {
            m_SharkAnim.CrossFade("Shark_Move2");
        }
        else if(m_SharkPatton.sharkState == 1)
        {
            m_SharkAnim.CrossFade("Shark_Move1");
        }
        else if(m_SharkPatton.sharkState == 2)
        {
            m_SharkAnim.CrossFade("Shark_Attack");
        }
    }
}
