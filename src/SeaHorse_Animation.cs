/*
 * Animates the sea horse from SeaHorsePatton's state: attack while moving on either leg, and a 10°
 * per-frame spin about the up axis while paused. The turn sound plays only on a leg's first frame,
 * and only if the rabbit is within 10 units then. Hitting an object tagged Rabbit sets MMove.state
 * to death and raises rabbitCrash, which SeaHorsePatton clears during its pause.
 */
using UnityEngine;

public class SeaHorse_Animation : MonoBehaviour
{

    public SeaHorsePatton horse;
    public Transform Rabbit;

    Vector3 m_Rot;

    public SoundManager Seahorse_Sound;

    Animation m_SeaHorseAnimation;

    public bool rabbitCrash;
    private bool isSound;
    // Start is called before the first frame update
    void Start()
    {
        m_SeaHorseAnimation = GetComponent<Animation>();
        m_SeaHorseAnimation["Seahorse_Attack"].speed = 2;
        rabbitCrash = false;
        isSound = true;

    }

    // Update is called once per frame
    void Update()
    {
        
        m_SeaHorseAnimation.CrossFade("Seahorse_Idle");

        
        if(horse.m_SeaHorseMoveState == 0)
        {
            if(Vector3.Distance(this.transform.position, Rabbit.position) < 10.0f && isSound == true)
            {
                Seahorse_Sound.Seahorse_TurnSound();
            }
            // Cleared on every moving frame and re-armed only by the pause, so a rabbit arriving
            // mid-leg hears nothing.
            isSound = false;
            m_SeaHorseAnimation.CrossFade("Seahorse_Attack");
        }

        else if(horse.m_SeaHorseMoveState == 1)
        {
            if (Vector3.Distance(this.transform.position, Rabbit.position) < 10.0f && isSound == true)
            {
                Seahorse_Sound.Seahorse_TurnSound();
            }
            isSound = false;
            m_SeaHorseAnimation.CrossFade("Seahorse_Attack");
        }

        else if (horse.m_SeaHorseMoveState == 2)
        {
            isSound = true;
            transform.Rotate(Vector3.up * 10);
        }



    }

   void OnCollisionEnter(Collision coll)
    {
        //토끼 콜라이더
        if(coll.transform.tag == "Rabbit")
        {
            MMove.state = MMove.moveState.death;
            rabbitCrash = true;
        }
        
    }
}
