using UnityEngine;

/// <summary>
/// Fades the sprite by 0.1 alpha per frame, so from full alpha it is gone within about 9 frames,
/// however fast the frame rate.
/// </summary>
public class ExplosionEffect : MonoBehaviour
{
    SpriteRenderer m_SpriteRenderer;
	// Use this for initialization
	void Start ()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        m_SpriteRenderer.color -= new Color(0, 0, 0, 0.1f);
	    if(m_SpriteRenderer.color.a <= 0.1f)
        {
            Destroy(this.gameObject);
        }
	}
}
