/*
 * One numbered button of the order puzzle. Stepping on it raises the shared static OrderOfNumber
 * to its own m_OrderOfNumber, marks it pushed and plays a sound. BlockStepOnOrder reads
 * OrderOfNumber and writes AllNumberTrue and AllButtonUP back. Each frame the button sinks or
 * rises and picks its color from these shared flags.
 */
using UnityEngine;

public class BlockStepOnOrderPartner : MonoBehaviour
{
    /// <summary>
    /// Set by BlockStepOnOrderRandom in its Start.
    /// </summary>
    public int m_OrderOfNumber;
    public static int OrderOfNumber;
    public static bool AllNumberTrue;
    public static bool AllButtonUP; 
    public GameObject ButtonAnim;
    public GameObject ButtonColor;
    private BlockStepOnOrderColor blockColor;
    private bool StepOnOrder_OnOff;
    private float Button_y;

    public SoundManager sound;
    /// <summary>
    /// Every instance resets the shared statics here. Because Awake runs before Start, the reset
    /// comes before the puzzle logic begins.
    /// </summary>
    void Awake()
    {
        OrderOfNumber = 0;
        StepOnOrder_OnOff = false;
        AllNumberTrue = false;
        Button_y = ButtonAnim.transform.position.y;
        blockColor = ButtonColor.GetComponent<BlockStepOnOrderColor>();
        AllButtonUP = false;
    }
	
	// Update is called once per frame
	void Update ()
    {

        AnimBlockOnOff();
    }

    void AnimBlockOnOff()
    {
        if (StepOnOrder_OnOff)
        {
            // Sinks to 0.2 below its resting height, at 0.01 per frame.
            if(ButtonAnim.transform.position.y > Button_y - 0.2f)
            {
                ButtonAnim.transform.position -= new Vector3(0f, 0.01f, 0f);
            }
        }

        else if(ButtonAnim.transform.position.y < Button_y)
        {
            ButtonAnim.transform.position += new Vector3(0f, 0.01f, 0f);
        }


        // While the sequence is correct, buttons numbered at or below the accepted order stay
        // pressed. A failure releases every button and restores its normal color.
        if (m_OrderOfNumber <= OrderOfNumber && AllNumberTrue)
        {
            StepOnOrder_OnOff = true;

        }

        else if(!AllNumberTrue)
        {
            blockColor.state = BlockStepOnOrderColor.State.Normal_state;
            StepOnOrder_OnOff = false;
        }


        // Completion overrides the checks above: the button rises and shows the complete color.
        if (AllButtonUP)
        {
            StepOnOrder_OnOff = false;
            blockColor.state = BlockStepOnOrderColor.State.Complete_state;
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if(c.tag == "Rabbit")
        {
            // The shared value is only ever raised. Example: with OrderOfNumber 3, stepping button
            // 2 leaves it at 3.
            if (OrderOfNumber < m_OrderOfNumber)
            {
                OrderOfNumber = m_OrderOfNumber;
            }

            StepOnOrder_OnOff = true;

            // The push sound plays only when the button was not already showing the pushed state.
            if(blockColor.state != BlockStepOnOrderColor.State.Push_state)
            {
                sound.Button_PushSound();
            }
            blockColor.state = BlockStepOnOrderColor.State.Push_state;

        }
    }
    void OnTriggerStay(Collider c)
    {
        if (c.tag == "Rabbit")
        {
            StepOnOrder_OnOff = true;
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (c.tag == "Rabbit")
        {
            
            StepOnOrder_OnOff = false;
        }
    }
}
