using UnityEngine;

/// <summary>
/// Button sinks while stepped on and rises back otherwise; the first rabbit press on a button of the
/// current order also chooses the shared slide direction.
/// </summary>
public class StatueButton : MonoBehaviour
{
    public GameObject Button;
    public GameObject ColorButton;
    public Material Normal_Color;
    public Material Push_Color;
    MeshRenderer rend_ColorButton;
    
    public StatueManager.Statue_Order Button_Order;
    /// <summary>
    /// Shared by every button: the order of the button the rabbit last stepped on, read by
    /// StatueManager.
    /// </summary>
    public static StatueManager.Statue_Order m_Button_Order;

    public int int_direction;
    public enum Direction { UP, Dwon, Left, Right, Null }
    public Direction direction;
    /// <summary>
    /// Shared slide direction; only the first rabbit press of the current order after a reset sets
    /// it, and Null means no slide is pending.
    /// </summary>
    public static Direction M_direction;

    bool StepOn_OnOff;
    float Button_yPos;

    public SoundManager sound;

    void Start ()
    {
        rend_ColorButton = ColorButton.GetComponent<MeshRenderer>();
        rend_ColorButton.sharedMaterial = Normal_Color;

        Button_yPos = Button.transform.position.y;

        StepOn_OnOff = false;

        // int_direction is written by StatueRandom in Awake, before this Start runs, so the cast
        // picks up the random value. Values 0 to 3 map to UP to Right.
        direction = (Direction)int_direction;
    }

    private void Update()
    {
        AnimBlockOnOff();
    }

    void AnimBlockOnOff()
    {
        if (StepOn_OnOff)
        {
            // Sinks 0.01 per frame down to 0.2 below rest, so about 20 frames. The step is per
            // frame, not per second.
            if (Button.transform.position.y > Button_yPos - 0.2)
            {
                Button.transform.position -= new Vector3(0, 0.01f, 0);
            }
        }
        else
        {
            if (Button.transform.position.y < Button_yPos)
            {
                Button.transform.position += new Vector3(0, 0.01f, 0);
            }
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.tag == "Rabbit")
        {
            StepOn_OnOff = true;
            rend_ColorButton.sharedMaterial = Push_Color;

            // Ignore further presses until a statue finishes its slide and resets this to Null, and
            // presses of a button whose statue is not the current one.
            if (M_direction == Direction.Null && Button_Order == StatueManager.Now_Statue_Order)
            {
                M_direction = direction;
            }
            

            StatueManager.Rabbit_StepOn = true;
            m_Button_Order = Button_Order;
        }
        if(c.tag == "Statue")
        {
            StepOn_OnOff = true;
            rend_ColorButton.sharedMaterial = Push_Color;

            StatueManager.Statue_StepOn = true;
        }
        
    }

    void OnTriggerExit(Collider c)
    {
        if (c.tag == "Rabbit")
        {
            // Leaving does not clear Rabbit_StepOn; only StatueManager clears it after a portal
            // opens.
            StepOn_OnOff = false;
            rend_ColorButton.sharedMaterial = Normal_Color;
        }
        if(c.tag == "Statue")
        {
            StepOn_OnOff = false;
            rend_ColorButton.sharedMaterial = Normal_Color;

            StatueManager.Statue_StepOn = false;
        }
    }
}
