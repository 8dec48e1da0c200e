/*
 * Picks the dragon's animations from UpPrison's fall-back flag. Outside fall-back time it requests
 * the first idle every frame and the second idle only on the frame a 2-second timer wraps. During
 * fall-back time it plays the attack while DragonPatton's pattonState is 1 or 2.
 */
using UnityEngine;

public class Dragon : MonoBehaviour {

    private Animation Dragon_Anim;
    public DragonPatton patton;
    public UpPrison checkRabbit;
    private float m_Time;

    public SoundManager DragonSound;
    private bool isSound;
    
	// Use this for initialization
	void Start () {
        Dragon_Anim = GetComponent<Animation>();
        m_Time = 0f;
        isSound = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (!checkRabbit.is_FallBackTime)
        {
            m_Time += Time.smoothDeltaTime;
            Dragon_Anim.CrossFade("Dragon_Idle01");
            if (m_Time >= 2f)
            {
                m_Time = 0f;
                Dragon_Anim.CrossFade("Dragon_Idle02");
            }
        }

        if (checkRabbit.is_FallBackTime)
        {
            if (patton.pattonState == 1 || patton.pattonState == 2)
            {
                Dragon_Anim.CrossFade("Dragon_Attack");
            }
        }

        
    }
    void DragonAttackSoundPlay()
    {
        DragonSound.Dragon_AttakSound();
    }
}
