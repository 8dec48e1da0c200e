/*
 * Slides one statue one unit in the direction chosen by the rabbit's button press, then opens a
 * portal once both the rabbit and a statue are on buttons. State is shared through statics:
 * StatueButton writes M_direction, m_Button_Order and the two step-on flags. This Update uses them
 * only for the statue whose order is current and matches the last pressed button. After each slide
 * M_direction returns to Null, and once the portal box has sunk to y -3 the current order advances
 * to the next statue.
 */
using UnityEngine;

public class StatueManager : MonoBehaviour
{
    public StatueButton button;

    /// <summary>
    /// Indexed by the order's integer value (Order_1 is 0) and by that value plus 3, so Order_3
    /// needs six entries.
    /// </summary>
    public GameObject[] TeleportBox;
    int TeleportBox_Number;
    /// <summary>
    /// Base point of the current slide; both the one-unit limits and the timeout reset are measured
    /// from it.
    /// </summary>
    Vector3 Statue_Pos;
    /// <summary>
    /// Slide timer. It grows 0.018 per frame against a 0.02 per-frame move, so it passes 1.2 after
    /// about 67 frames, later than the 50 frames a full one-unit slide needs. It only fires if the
    /// slide is held up.
    /// </summary>
    float Statue_Move_Not;
    /// <summary>
    /// Set by StatueButton when a statue enters a button, cleared when it leaves or when the portal
    /// finishes opening.
    /// </summary>
    public static bool Statue_StepOn;
    /// <summary>
    /// Set by StatueButton on any rabbit press; cleared only here, after the portal finishes
    /// opening.
    /// </summary>
    public static bool Rabbit_StepOn;
    bool Statue_Move;

    public bool OpenPortal;
    public enum Statue_Order {Order_1, Order_2, Order_3, Order_Null }
    public Statue_Order statue_Order;
    public static Statue_Order Now_Statue_Order;

    void Start ()
    {
        // Null lets the first qualifying button press choose a direction.
        StatueButton.M_direction = StatueButton.Direction.Null;

        Statue_Pos = transform.position;
        // Every manager's Start writes Order_1 here, so the sequence begins at the first statue
        // however many managers exist.
        Now_Statue_Order = Statue_Order.Order_1;

        Statue_StepOn = false;
        Rabbit_StepOn = false;

        TeleportBox_Number = 0;

        Statue_Move = true;

        Statue_Move_Not = 0;

        OpenPortal = false;
    }

    private void Update()
    {
        // m_Button_Order is the order of the rabbit's last pressed button; its static default is
        // Order_1, which matches the starting order.
        if(Now_Statue_Order == statue_Order && Now_Statue_Order == StatueButton.m_Button_Order)
        {
            switch (StatueButton.M_direction)
            {
                case StatueButton.Direction.UP:
                    // UP moves toward lower z at 0.02 per frame. Example: with Statue_Pos.z at 5,
                    // z reaches 4 after about 50 frames and the else branch snaps it to exactly 4.
                    if (Statue_Pos.z - 1 < transform.position.z)
                    {
                        transform.position += new Vector3(0, 0, -0.02f);
                        Statue_Move_Not += 0.018f;
                        if(Statue_Move_Not > 1.2f)
                        {
                            // Timeout: puts the statue back at its base and ends the slide.
                            transform.position = Statue_Pos;
                            StatueButton.M_direction = StatueButton.Direction.Null;
                            if(Statue_StepOn)
                            {
                                Statue_Move = false;
                            }
                            Statue_Move_Not = 0;
                        }
                    }
                    else
                    {
                        // Snapping to the exact limit keeps drift from the 0.02 steps out of
                        // Statue_Pos, which the Null case copies on the next frame.
                        transform.position = new Vector3(transform.position.x, transform.position.y, Statue_Pos.z-1);
                        StatueButton.M_direction = StatueButton.Direction.Null;
                        if (Statue_StepOn)
                        {
                            Statue_Move = false;
                        }
                        Statue_Move_Not = 0;
                    }
                    break;

                // Mirrors UP toward higher z; Left below moves toward higher x and Right toward
                // lower x.
                case StatueButton.Direction.Dwon:
                    if (Statue_Pos.z + 1 > transform.position.z)
                    {
                        transform.position += new Vector3(0, 0, 0.02f);
                        Statue_Move_Not += 0.018f;
                        if (Statue_Move_Not > 1.2f)
                        {
                            transform.position = Statue_Pos;
                            StatueButton.M_direction = StatueButton.Direction.Null;
                            if(Statue_StepOn)
                            {
                                Statue_Move = false;
                            }
                            Statue_Move_Not = 0;
                        }
                    }
                    else
                    {
                        transform.position = new Vector3(transform.position.x, transform.position.y, Statue_Pos.z+1);
                        StatueButton.M_direction = StatueButton.Direction.Null;
                        if (Statue_StepOn)
                        {
                            Statue_Move = false;
                        }
                        Statue_Move_Not = 0;
                    }
                    break;

                case StatueButton.Direction.Left:
                    if (Statue_Pos.x + 1 > transform.position.x)
                    {
                        transform.position += new Vector3(0.02f, 0, 0);
                        Statue_Move_Not += 0.018f;
                        if (Statue_Move_Not > 1.2f)
                        {
                            transform.position = Statue_Pos;
                            StatueButton.M_direction = StatueButton.Direction.Null;
                            if (Statue_StepOn)
                            {
                                Statue_Move = false;
                            }
                            Statue_Move_Not = 0;
                        }
                    }
                    else
                    {
                        transform.position = new Vector3(Statue_Pos.x+1, transform.position.y, transform.position.z);
                        StatueButton.M_direction = StatueButton.Direction.Null;
                        if (Statue_StepOn)
                        {
                            Statue_Move = false;
                        }
                        Statue_Move_Not = 0;
                    }
                    break;

                case StatueButton.Direction.Right:
                    if (Statue_Pos.x - 1 < transform.position.x)
                    {
                        transform.position += new Vector3(-0.02f, 0, 0);
                        Statue_Move_Not += 0.018f;
                        if (Statue_Move_Not > 1.2f)
                        {
                            transform.position = Statue_Pos;
                            StatueButton.M_direction = StatueButton.Direction.Null;
                            if (Statue_StepOn)
                            {
                                Statue_Move = false;
                            }
                            Statue_Move_Not = 0;
                        }
                    }
                    else
                    {
                        transform.position = new Vector3(Statue_Pos.x-1, transform.position.y, transform.position.z);
                        StatueButton.M_direction = StatueButton.Direction.Null;
                        if (Statue_StepOn)
                        {
                            Statue_Move = false;
                        }
                        Statue_Move_Not = 0;
                    }
                    break;

                // With no slide pending, the base follows the statue, so the next slide starts
                // from where the last one ended.
                case StatueButton.Direction.Null:
                    Statue_Pos = transform.position;
                    break;
            }

            if (Rabbit_StepOn && Statue_StepOn)
            {
                if (TeleportBox[(int)(Now_Statue_Order) + 3].transform.position.y > -3)
                {

                }

                // Sinks the portal box 0.1 per frame; from y 0 it passes -3 after about 30 frames,
                // setting OpenPortal on each of them.
                if (TeleportBox[(int)(Now_Statue_Order)].transform.position.y > -3)
                {
                    TeleportBox[(int)(Now_Statue_Order)].transform.position += new Vector3(0, -0.1f, 0);
                    OpenPortal = true;
                    Debug.Log(OpenPortal);
                }
                else
                {
                    // Clearing both flags stops this block from repeating until the rabbit and a
                    // statue press buttons again.
                    Rabbit_StepOn = false;
                    Statue_StepOn = false;

                    // Order_Null has no case, so after Order_3 finishes, no statue with orders 1
                    // to 3 moves again.
                    switch (Now_Statue_Order)
                    {
                        case Statue_Order.Order_1:
                            Now_Statue_Order = Statue_Order.Order_2;
                            break;

                        case Statue_Order.Order_2:
                            Now_Statue_Order = Statue_Order.Order_3;
                            break;

                        case Statue_Order.Order_3:
                            Now_Statue_Order = Statue_Order.Order_Null;
                            break;
                    }
                }

            }
        }
        
    }
}
