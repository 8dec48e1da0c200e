/*
 * Attack marker that grows its scale by 0.02 per frame until the x scale reaches 0.17. It then
 * fades by 0.01 alpha per frame and destroys itself at alpha 0.1 or less, about 90 frames from
 * full alpha.
 */
using UnityEngine;

public class ShowEnergyboltPoint : MonoBehaviour {
    private SpriteRenderer m_SpriteRenderer;
    //0 default
    //1 up
    //2 down
    private int effectState;
    // Use this for initialization
    void Start()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        effectState = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (effectState == 1)
        {
            transform.localScale += new Vector3(0.02f, 0.02f, 0f);
            if (transform.localScale.x >= 0.17f)
            {
                effectState = 2;
            }
        }
        // This is a separate if, so fading begins in the same frame that growth ends.
        if (effectState == 2)
        {
            m_SpriteRenderer.color -= new Color(0, 0, 0, 0.01f);
            if (m_SpriteRenderer.color.a <= 0.1f)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
