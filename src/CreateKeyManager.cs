/*
 * Spawns keys at random points and reveals portals as the static Createpotal count rises. Time
 * toward the next key counts only during UpPrison's fall-back time. Spawning stops once
 * Createpotal reaches the number of portals.
 */
using UnityEngine;

public class CreateKeyManager : MonoBehaviour {

    public Transform[] point;
    private int rand; // 골라 낼 숫자
    private int randMax; // 배열의 길이를 사용하기 위해
    public GameObject Key;
    public GameObject[] Potal;
    public float CreateKeyDelay; // 딜레이시간 
    private float m_Time; // 델타타임에쓸 변수
    /// <summary>
    /// Createpotal is never raised in this class; here it is only reset in Start and read to pick
    /// which portal to show.
    /// </summary>
    public static int Createpotal; // 몇번째 키가 만들어지는가.
    

    public GameObject DestroyBlock;

    public UpPrison checkRabbit;
    void Start ()
    {
        m_Time = 0f;
        Createpotal = 0 ;
        randMax = point.Length;
        for(int i=0; i<Potal.Length; i++)
        {
            Potal[i].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        Debug.Log("CreatePotal : " + Createpotal);
        if (checkRabbit.is_FallBackTime)
        {
            m_Time += Time.smoothDeltaTime;
        }

        // 특정 시간이 지나면 생성
        if(m_Time >= CreateKeyDelay && Createpotal < Potal.Length)
        {
            // Random.Range with int arguments excludes the maximum, so the index runs from 0 to
            // point.Length - 1.
            rand = Random.Range(0, randMax);
            Instantiate(Key, point[rand].position, Quaternion.identity);
            m_Time = 0;
        }

        if(Createpotal>0 && Createpotal <= Potal.Length)
        {
            // Portals are only switched on here, so earlier ones stay active. From a count of 3,
            // the blocking object is destroyed.
            Potal[Createpotal - 1].SetActive(true);

            if (Createpotal >= 3)
            {
                Destroy(DestroyBlock);
            }
        }
    }
}
