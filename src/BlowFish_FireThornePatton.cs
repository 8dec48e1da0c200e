/*
 * Runs a puffer enemy's attack loop on one accumulating timer: idle until fireDelay, an attack
 * animation for the next 1.5 seconds, then a volley of six projectiles and a timer reset. Between
 * volleys, Update moves the projectiles each frame and destroys them after a short lifetime
 * counted in m_ChangeTime. The fire method fills the Throne array, and Update reads, moves and
 * destroys its entries, with Throne[0] standing for the whole volley.
 */
using UnityEngine;

public class BlowFish_FireThornePatton : MonoBehaviour {

    public GameObject ThronePrefab;
    public float fireSpeed;
    public float fireDelay;
    public Transform Rabbit;
    private GameObject[] Throne;
    private bool m_FirePatton;
    private float m_Time;
    private float m_ChangeTime;
    private int m_FireCount;

    private Animation PufferAnimation;

    public SoundManager PufferSound;
    private bool isSound;
    // Use this for initialization
    void Start() {
        m_FirePatton = true;
        m_Time = 0f;
        m_ChangeTime = 0f;
        m_FireCount = 6;
        PufferAnimation = GetComponent<Animation>();
        // The array has six slots, which matches the six angles FireThronePatton1 builds and
        // indexes by these slots.
        Throne = new GameObject[m_FireCount];

         isSound = true;
   
    }

    // Update is called once per frame
    void Update() {
        m_Time += Time.smoothDeltaTime;
        isSound = true;
        if (m_Time <= fireDelay)
        {
            PufferAnimation.CrossFade("Puffer_Idle");
        }
        if (m_Time > fireDelay && m_Time < fireDelay + 1.5f)
        {
            PufferAnimation.CrossFade("Puffer_Attack");
        }
        if (m_Time >= (fireDelay + 1.5f))
        {
            // The sound plays only when the rabbit is within 15 units, and at most once per volley
            // because the timer resets right after.
            if (Vector3.Distance(transform.position, Rabbit.position) < 15f && isSound)
            {
                PufferSound.Puffer_ThomSound();
            }
                isSound = false;
            FireThronePatton1();
            m_Time = 0f;
            
        }
        else if (Throne[0] != null)
        {
            // This runs only after a volley exists. Once the projectiles are destroyed, Throne[0]
            // compares equal to null under Unity's overloaded operator, so movement stops until
            // the next volley.
            m_ChangeTime += Time.smoothDeltaTime;
            for (int i = 0; i < Throne.Length; i++)
            {
                // Each projectile moves fireSpeed world units per frame along its own forward
                // direction, not scaled by frame time.
                Throne[i].transform.Translate(Throne[i].transform.forward * fireSpeed,Space.World);
                // The limit simplifies to 2 / fireDelay seconds, so with fireDelay 4 the
                // projectiles last about 0.5 seconds.
                if (m_ChangeTime > (fireDelay / fireDelay) / (fireDelay / 2f))
                    Destroy(Throne[i]);
            }
            if (m_ChangeTime >= (fireDelay / fireDelay) / (fireDelay / 2f))
                m_ChangeTime = 0f;
        }
    }

    void FireThronePatton1()
    {
        float[] pattonCount = new float[6];
        float count = 0f;
        int index = 0;
        
        while (index < pattonCount.Length)
        {
            // These are multiples of 45 except 0 and 180: count 1 to 7 yields 45, 90, 135, 225,
            // 270 and 315, leaving gaps straight ahead and straight behind.
            if ((45 * count != 0f) && (45 * count != 180f))
            {
                pattonCount[index] = 45 * count;
                index++;
            }
            count++;
        }

        for (int i = 0; i < Throne.Length; i++)
        {
            Throne[i] = Instantiate(ThronePrefab, gameObject.transform.position, Quaternion.LookRotation(gameObject.transform.forward)) as GameObject;
            Throne[i].transform.Rotate(Throne[i].transform.up, pattonCount[i]);
            m_FirePatton = false;
        }
    }

    void FireThronePatton2()
    {
        for (int i = 0; i < Throne.Length; i++)
        {
            Throne[i] = Instantiate(ThronePrefab, gameObject.transform.position, Quaternion.LookRotation(gameObject.transform.forward)) as GameObject;
            // Integer division gives 60-degree steps: 45, 105, 165, 225, 285 and 345.
            Throne[i].transform.Rotate(Throne[i].transform.up, (360 / m_FireCount * i + 45));
            m_FirePatton = true;
        }
    }
}
