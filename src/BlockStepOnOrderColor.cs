/*
 * Shows a button's state by swapping its renderer's shared material among three materials. Other
 * scripts write the public state field, and Update applies the matching material each frame,
 * assigning only when it differs.
 */
using UnityEngine;

public class BlockStepOnOrderColor : MonoBehaviour
{
    public Material Normal_Color;
    public Material Push_Color;
    public Material Complete_Color;
    private MeshRenderer rend_ColorButton;
    public State state;
    // Use this for initialization
    void Start ()
    {
        rend_ColorButton = transform.GetComponent<MeshRenderer>();
        // Assigning sharedMaterial switches the renderer to the given asset without creating a
        // per-renderer material copy.
        rend_ColorButton.sharedMaterial = Normal_Color;
        state = BlockStepOnOrderColor.State.Normal_state;
    }
	
	// Update is called once per frame
	void Update ()
    {
        switch(state)
        {
            case State.Normal_state:
                if(rend_ColorButton.sharedMaterial != Normal_Color)
                {
                    rend_ColorButton.sharedMaterial = Normal_Color;
                }
                break;

            case State.Push_state:
                if(rend_ColorButton.sharedMaterial != Push_Color)
                {
                    rend_ColorButton.sharedMaterial = Push_Color;
                }
                break;

            case State.Complete_state:
                if(rend_ColorButton.sharedMaterial != Complete_Color)
                {
                    rend_ColorButton.sharedMaterial = Complete_Color;
                }
                break;
        }
	}

    /// <summary>
    /// BlockStepOnOrderPartner sets Normal when the sequence fails, Push when the button is
    /// stepped, and Complete once every button is done.
    /// </summary>
    public enum State
    {
        Normal_state,
        Push_state,
        Complete_state
    };
}
