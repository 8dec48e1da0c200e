/*
 * Fades its sprite by 0.05 alpha per frame and destroys ThunderObject once alpha is 0.1 or less,
 * about 18 frames from full alpha. Any Rabbit entering its trigger before then sets MMove.state to
 * death.
 */
using UnityEngine;

public class RockMove : MonoBehaviour
{
    public GameObject ThunderObject;
    SpriteRenderer m_SpriteRenderer;
	// Use this for initialization
	void Start ()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        m_SpriteRenderer.color -= new Color(0, 0, 0, 0.05f);
        if(m_SpriteRenderer.color.a <= 0.1f)
        {
            Destroy(ThunderObject);
        }
	}

    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "Rabbit")
        {
            MMove.state = MMove.moveState.death;
        }
    }
}
