/*
 * Runs a four-button order puzzle. Buttons (BlockStepOnOrderPartner) write the highest stepped
 * number into the static OrderOfNumber. Each frame, InRegularOrder compares that value with
 * NowNumber, the next expected step: a match advances the step, and any other new number resets to
 * 1 and counts a mistake. Update then calls MoveBox, which raises boxes and slides the
 * fourth-stage pairs according to the current step, and Down_Prison, which lowers more prison
 * parts as the mistake count grows. Because of this order, the moves react in the same frame as
 * the step.
 */
using UnityEngine;

public class BlockStepOnOrder : MonoBehaviour
{
    /// <summary>
    /// Next expected order number, from 1 to 5. The value 5 means all four buttons were stepped in
    /// order.
    /// </summary>
    private int NowNumber;

    //1st 
    public GameObject MoveBox_1;
    //2nd
    public GameObject MoveBox_2;
    //3rd
    public GameObject MoveBox_3;
    //4th _L
    public GameObject[] MoveBox_4_Left;
    //4th_R
    public GameObject[] MoveBox_4_Right;
    /// <summary>
    /// Units per second, used both for the vertical box moves and for the horizontal slides.
    /// </summary>
    public float UpDwonSpeed;

    private bool MoveBox_1_Anim = false;
    private bool MoveBox_2_Anim = false;
    private bool MoveBox_3_Anim = false;
    private bool MoveBox_4_Anim = false;

    public GameObject outside_Prison;
    public GameObject inside_Center_Prison;
    public GameObject inside_Right_Prison;
    public GameObject inside_Left_Prison;
    public GameObject inside_Up_Prison;
    public GameObject inside_Down_Prison;
    private float Prison_y;

    /// <summary>
    /// Static, shared mistake counter. It is capped at 7 in InRegularOrder and read by Down_Prison.
    /// </summary>
    public static int wrong_Number = 0;

    public SoundManager sound;

    /// <summary>
    /// Makes the come-up sound play only once.
    /// </summary>
    private bool Button_ComeUpSoundOn;
    /// <summary>
    /// Armed once the first step succeeds, so the wrong sound plays only on a reset that follows
    /// some progress.
    /// </summary>
    private bool State_WrongSoundOn;
    // Use this for initialization
    void Start ()
    {
        NowNumber = 1;
        MoveBox_1_Anim = false;
        MoveBox_2_Anim = false;
        MoveBox_3_Anim = false;
        MoveBox_4_Anim = false;
        wrong_Number = 0;
        Prison_y = outside_Prison.transform.position.y;
        Button_ComeUpSoundOn = true;
        State_WrongSoundOn = false;
    }

    // Update is called once per frame
    void Update ()
    {
        InRegularOrder();
        MoveBox();
        Down_Prison();

    }

    void InRegularOrder()
    {

        // The button just stepped is the expected one. Steps 1–3 play the wall-up sound and 4–5
        // the wall-slide sound. AllNumberTrue tells the buttons that the sequence is still
        // correct.
        if (NowNumber == BlockStepOnOrderPartner.OrderOfNumber)
        {
            switch(NowNumber)
            {
                case 1:
                case 2:
                case 3:
                    sound.Wall_WallUpSound();
                    break;

                case 4:
                case 5:
                    sound.Wall_WallSlideSound();
                    break;
            }

            NowNumber++;
            BlockStepOnOrderPartner.AllNumberTrue = true;
        }

        else if(NowNumber -1  != BlockStepOnOrderPartner.OrderOfNumber)
        {
            BlockStepOnOrderPartner.AllNumberTrue = false;
            sound.Button_FailSound();
        }

        // Any nonzero order other than the last accepted one counts as a mistake. The shared order
        // is cleared, the sequence restarts at 1, and the count rises, stopping at 7.
        if((BlockStepOnOrderPartner.OrderOfNumber != 0 && BlockStepOnOrderPartner.OrderOfNumber != NowNumber -1)
            || BlockStepOnOrderPartner.OrderOfNumber >= NowNumber + 2 )
        {
            BlockStepOnOrderPartner.OrderOfNumber = 0;
            NowNumber = 1;
            if (wrong_Number < 7)
            {
                wrong_Number++;
            }
            
        }

        // Runs every frame once NowNumber is 5, which keeps AllButtonUP set.
        if(NowNumber == 5)
        {
            BlockStepOnOrderPartner.AllButtonUP = true;
            if(Button_ComeUpSoundOn == true)
            {
                sound.Button_ComeUpSound();
                Button_ComeUpSoundOn = false;
            }
        }
    }

    /// <summary>
    /// Only case 1 clears the flags, so each later step adds one more box and earlier boxes stay
    /// up. Example: NowNumber 4 raises boxes 1–3. A reset back to 1 lowers everything.
    /// </summary>
    void MoveBox()
    {
        switch (NowNumber)
        {
            case 1:
                MoveBox_1_Anim = false;
                MoveBox_2_Anim = false;
                MoveBox_3_Anim = false;
                MoveBox_4_Anim = false;
                // Plays the wrong sound once per reset, and only when progress had armed it.
                if(State_WrongSoundOn == true)
                {
                    sound.Stage_WrongSound();
                    State_WrongSoundOn = false;
                }
                break;

            case 2:
                MoveBox_1_Anim = true;
                State_WrongSoundOn = true;
                break;

            case 3:
                MoveBox_2_Anim = true;
                break;

            case 4:
                MoveBox_3_Anim = true;
                break;

            case 5:
                MoveBox_4_Anim = true;
                break;

        }



        MoveBoxAnim(MoveBox_1_Anim, MoveBox_1);
        MoveBoxAnim(MoveBox_2_Anim, MoveBox_2);
        MoveBoxAnim(MoveBox_3_Anim, MoveBox_3);


        // Left boxes slide from x 3 (or 2) toward x 1 (or 0) when active and back when not. Each
        // array needs at least three elements.
        MoveBoxAnim_4_L(Vector3.left, MoveBox_4_Anim, MoveBox_4_Left[0], 3, 1);
        MoveBoxAnim_4_L(Vector3.left, MoveBox_4_Anim, MoveBox_4_Left[1], 3, 1);
        MoveBoxAnim_4_L(Vector3.left, MoveBox_4_Anim, MoveBox_4_Left[2], 2, 0);

        MoveBoxAnim_4_R(Vector3.right, MoveBox_4_Anim, MoveBox_4_Right[0], -3, -1);
        MoveBoxAnim_4_R(Vector3.right, MoveBox_4_Anim, MoveBox_4_Right[1], -3, -1);
        MoveBoxAnim_4_R(Vector3.right, MoveBox_4_Anim, MoveBox_4_Right[2], -2, 0);
    }

    /// <summary>
    /// When on, raises the box toward world y 0 at UpDwonSpeed per second; when off, lowers it
    /// toward y -2. Any overshoot is then clamped. Translate moves along the box's own axes by
    /// default, while the checks read world y.
    /// </summary>
    void MoveBoxAnim(bool Anim_OnOff ,GameObject Box)
    {
        if (Anim_OnOff)
        {
            if(Box.transform.position.y < 0)
            {
                Box.transform.Translate(Vector3.up * Time.deltaTime * UpDwonSpeed);
            }
            else if(Box.transform.position.y > 0)
            {
                Box.transform.position = new Vector3(Box.transform.position.x, 0, Box.transform.position.z);
            }
        }

        else
        {
            if(Box.transform.position.y > - 2)
            {
                Box.transform.Translate(Vector3.down * Time.deltaTime * UpDwonSpeed);
            }
            else if(Box.transform.position.y < -2)
            {
                Box.transform.position = new Vector3(Box.transform.position.x, -2, Box.transform.position.z);
            }
        }
    }

    /// <summary>
    /// Called with Vector3.left, so the active move decreases x until it reaches NextPos (for
    /// example 3 → 1). The inactive move returns to NowPos, and the final overshoot is clamped.
    /// </summary>
    void MoveBoxAnim_4_L(Vector3 LeftAndRight, bool Anim_OnOff, GameObject Box ,int NowPos, int NextPos)
    {
        if(Anim_OnOff)
        {
            if(Box.transform.position.x > NextPos)
            {
                Box.transform.Translate(LeftAndRight * Time.deltaTime * UpDwonSpeed);
            }
            else if(Box.transform.position.x < NextPos)
            {
                Box.transform.position = new Vector3(NextPos, Box.transform.position.y , Box.transform.position.z);
            }
        }
        else
        {
            if (Box.transform.position.x < NowPos)
            {
                Box.transform.Translate(-LeftAndRight * Time.deltaTime * UpDwonSpeed);
            }
            else if(Box.transform.position.x > NowPos)
            {
                Box.transform.position = new Vector3(NowPos, Box.transform.position.y, Box.transform.position.z);
            }
        }
    }

    /// <summary>
    /// Mirror of the left slide. Called with Vector3.right, the active move increases x toward
    /// NextPos, for example -3 → -1.
    /// </summary>
    void MoveBoxAnim_4_R(Vector3 LeftAndRight, bool Anim_OnOff, GameObject Box, int NowPos, int NextPos)
    {
        if (Anim_OnOff)
        {
            if (Box.transform.position.x < NextPos)
            {
                Box.transform.Translate(LeftAndRight * Time.deltaTime * UpDwonSpeed);
            }
            else if (Box.transform.position.x > NextPos)
            {
                Box.transform.position = new Vector3(NextPos, Box.transform.position.y, Box.transform.position.z);
            }
        }
        else
        {
            if (Box.transform.position.x > NowPos)
            {
                Box.transform.Translate(-LeftAndRight * Time.deltaTime * UpDwonSpeed);
            }

            else if (Box.transform.position.x < NowPos)
            {
                Box.transform.position = new Vector3(NowPos, Box.transform.position.y, Box.transform.position.z);
            }
        }
    }

    /// <summary>
    /// The cases are cumulative: count 1 lowers the right part, 2 adds the left, 3 the up, 4 the
    /// down, 5 the center, and 6 the outer part as well.
    /// </summary>
    void Down_Prison()
    {
        switch (wrong_Number)
        {
            case 0:
                break;


            case 1:
                Down_Prison_Anim(inside_Right_Prison);
                break;

            case 2:
                Down_Prison_Anim(inside_Right_Prison);
                Down_Prison_Anim(inside_Left_Prison);
                break;

            case 3:
                Down_Prison_Anim(inside_Right_Prison);
                Down_Prison_Anim(inside_Left_Prison);
                Down_Prison_Anim(inside_Up_Prison);
                break;

            case 4:
                Down_Prison_Anim(inside_Right_Prison);
                Down_Prison_Anim(inside_Left_Prison);
                Down_Prison_Anim(inside_Up_Prison);
                Down_Prison_Anim(inside_Down_Prison);
                break;

            case 5:
                Down_Prison_Anim(inside_Right_Prison);
                Down_Prison_Anim(inside_Left_Prison);
                Down_Prison_Anim(inside_Up_Prison);
                Down_Prison_Anim(inside_Down_Prison);
                Down_Prison_Anim(inside_Center_Prison);
                break;

            case 6:
                Down_Prison_Anim(outside_Prison);
                Down_Prison_Anim(inside_Right_Prison);
                Down_Prison_Anim(inside_Left_Prison);
                Down_Prison_Anim(inside_Up_Prison);
                Down_Prison_Anim(inside_Down_Prison);
                Down_Prison_Anim(inside_Center_Prison);
                break;

        }

    }


    /// <summary>
    /// Every part drops 0.1 per frame until it is 0.7 below outside_Prison's starting height, which
    /// is one reference for all parts. Speed depends on frame rate.
    /// </summary>
    void Down_Prison_Anim(GameObject prison)
    {
        if(prison.transform.position.y > Prison_y -0.7)
        {
            prison.transform.position -= new Vector3(0, 0.1f, 0);
        }
    }
    }
