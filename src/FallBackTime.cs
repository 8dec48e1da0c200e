using UnityEngine;

/// <summary>
/// During fall-back time it reveals one magic key every DelayTime seconds, until every key is
/// shown; with isMagicKey off it hides itself after the first key.
/// </summary>
public class FallBackTime : MonoBehaviour
{
    public UpPrison isTimeStart;
    public GameObject[] magicKey;
    public bool FallbacktimeTeleport; 
    private int magicKeyIndex;
    public float DelayTime; // 매직키가 나오는 딜레이 
    public bool isMagicKey;
    private float m_FallBackTime;
   

	// Use this for initialization
	void Start ()
    {
        for(int a =0; a< magicKey.Length; a++)
        magicKey[a].SetActive(false);
        m_FallBackTime = 0;
        magicKeyIndex = 0;
        FallbacktimeTeleport = false;

	}

	// Update is called once per frame
	void Update ()
    {
        if (isTimeStart.is_FallBackTime)
        {
            if (m_FallBackTime <= DelayTime && magicKeyIndex < magicKey.Length)
            {
                m_FallBackTime += Time.smoothDeltaTime;
            }
            else if(m_FallBackTime >= DelayTime && magicKeyIndex < magicKey.Length)
            {
                // In this mode the object hides itself after revealing one key, which halts
                // Update, so only one key appears.
                if (!isMagicKey)
                {
                    this.gameObject.SetActive(false);
                    magicKey[magicKeyIndex].SetActive(true);
                    FallbacktimeTeleport = true;
                    m_FallBackTime = 0;
                    magicKeyIndex++;
                }

                if(isMagicKey)
                {
                    Debug.Log("setactive");
                    // Keys appear in array order, and magicKeyIndex is checked against the length
                    // before use.
                    magicKey[magicKeyIndex].SetActive(true);
                    m_FallBackTime = 0;
                    magicKeyIndex++;
                }
            }
        }

        
	}
}
