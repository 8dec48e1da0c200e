/*
 * Drives a follow camera across several stages. Each LateUpdate first runs stage-specific handling
 * chosen by StageRabbitPos.PracticeStage. It then switches the target between a map center and the
 * rabbit as the rabbit crosses entrance and exit z positions. Finally it places the camera behind
 * the target at the current distance and at an eased height. Num_Plus makes entrance and exit
 * switches alternate, and each switch advances its own index.
 */
using UnityEngine;

public class CameraTest : MonoBehaviour {

    public Transform target;
    public Transform MainCamera;
    public Transform Rabbit;
    public Transform[] Map_Center;
    public float[] Map_Entrance_zPos;
    public float[] Map_Eixt_zPos;
    public int Map_Entrance_Num = 0;
    public int Map_Eixt_Num = 0;
    public int Map_Center_Num = 0;

    private bool Num_Plus = true;

    float heightDamping = 3.0f;
    float rotationDamping = 3.0f;
    private float oldDistance;
    private float oldHeight;

    public float distance;
    public float height;

    public float NewDistance;
    public float NewHeight;

    public SoundManager sound;
    private bool Entrance_soundOn = true;
    private bool Exit_soundOn = true;

    public Transform Level_TeleprtCenter;
    public Transform Level_TeleprtCamera;
    public Transform Level_19_TeleprtCenter;

    public GameObject Boss_MoveCenter;
    public GameObject Boss_CameraCenter;

    private bool Level_Teleprt_OnOff = true;

    void Start()
    {
        Map_Entrance_Num = 0;
        Map_Eixt_Num = 0;
        Map_Center_Num = 0;
        // These defaults are restored whenever the camera returns from a map center or teleport
        // target to the rabbit.
        oldDistance = distance;
        oldHeight = height;
    }

    void LateUpdate()
    {
        if (!target)
            return;

    
        switch (StageRabbitPos.PracticeStage)
        {
            case 10:
                if(Boss_CameraCenter != null && Boss_MoveCenter != null)
                {
                    Boss_Move_Camera(Boss_MoveCenter, Boss_CameraCenter, 9);
                }
                Teleprt_Center_Change();
                Teleprt_Rabbit_Change();
                break;

            case 14:
                Teleprt_Center_Change();
                break;

            case 18:
                Teleprt_Center_Change();
                break;

            case 19:
                Teleprt_Rabbit_19_Change();
                break;

            case 20:
                if (Boss_CameraCenter != null && Boss_MoveCenter != null)
                {
                    Boss_Move_Camera(Boss_MoveCenter, Boss_CameraCenter, 4);
                }
                break;

            case 30:
                if (Boss_CameraCenter != null && Boss_MoveCenter != null)
                {
                    Boss_Move_Camera(Boss_MoveCenter, Boss_CameraCenter, 4);
                }
                break;

        }


        // The entrance zone runs from 6 units before to 1 unit past the entrance z, so with
        // entrance z 50 the switch triggers between z 44 and 51.
        if ((Map_Entrance_zPos[Map_Entrance_Num] - 6) < Rabbit.position.z)
        {
            if (Rabbit.position.z < (Map_Entrance_zPos[Map_Entrance_Num] + 1))
            {
                if (Num_Plus)
                {
                    // The sound flags make each switch play the change sound once and re-arm the
                    // opposite switch.
                    if (Entrance_soundOn)
                    {
                        sound.Camera_CameraChangeSound();
                        Entrance_soundOn = false;
                        Exit_soundOn = true;
                    }




                    target = Map_Center[Map_Center_Num];
                    distance = NewDistance;
                    height = NewHeight;

                    if(StageRabbitPos.PracticeStage == 25)
                    {
                        distance = 5.0f;
                        height = 30.0f;
                    }

                    Map_Entrance_Num++;

                    // The index is clamped to the last element so that a final entrance never
                    // reads past the array.
                    if (Map_Entrance_Num >= Map_Entrance_zPos.Length)
                        Map_Entrance_Num = Map_Entrance_zPos.Length - 1;

                    Num_Plus = false;
                }

            }

        }

        // Boss stages 10, 20 and 30 skip this exit switch, so there it never returns the camera to
        // the rabbit.
        if (StageRabbitPos.PracticeStage != 10 && StageRabbitPos.PracticeStage != 20 && StageRabbitPos.PracticeStage != 30)
        {
            // The exit zone covers the 7 units before the exit z, so with exit z 100 it triggers
            // between z 93 and 100.
            if ((Map_Eixt_zPos[Map_Eixt_Num] - 7) < Rabbit.position.z)
            {
                if (Rabbit.position.z < Map_Eixt_zPos[Map_Eixt_Num])
                {
                    if (!Num_Plus)
                    {
                        if (Exit_soundOn)
                        {
                            sound.Camera_CameraChangeSound();
                            Exit_soundOn = false;
                            Entrance_soundOn = true;
                        }


                        target = Rabbit;
                        distance = oldDistance;
                        height = oldHeight;

                        Map_Eixt_Num++;
                        // The center index advances with the exit, so the next entrance frames the
                        // next map center.
                        Map_Center_Num++;

                        if (Map_Eixt_Num >= Map_Eixt_zPos.Length)
                            Map_Eixt_Num = Map_Eixt_zPos.Length - 1;

                        Num_Plus = true;

                    }
                }

            }
        }

        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        

        // Height eases toward the target: heightDamping 3 with a 0.02-second frame closes 6% of
        // the remaining gap.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);



        // Horizontal placement has no smoothing: the camera snaps to distance units behind the
        // target along its current yaw, and LookAt then sets the yaw for the next frame.
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);



        transform.LookAt(target);
    }


    void Teleprt_Center_Change()
    {
        // Falling below y -1 moves the camera to the teleport center and arms the switch back to
        // the rabbit.
        if(Rabbit.position.y < -1f)
        {
            if(Level_TeleprtCenter != null)
            {
                target = Level_TeleprtCenter;
                Level_Teleprt_OnOff = true;
            }
        }
    }

    void Teleprt_Rabbit_Change()
    {
        // The camera returns to the rabbit once it passes below the teleport camera's z, and the
        // flag limits this to once per fall.
        if (Rabbit.position.z < Level_TeleprtCamera.position.z)
        {
            if (Level_Teleprt_OnOff)
            {
                target = Rabbit;
                distance = oldDistance;
                height = oldHeight;
                Level_Teleprt_OnOff = false;
            }
        }
    }

    void Teleprt_Rabbit_19_Change()
    {
        // All three bounds must hold at once; otherwise the target is left as it is.
        if(Rabbit.position.z < -482f)
        {
            if(Rabbit.position.x < -1f)
            {
                if(Rabbit.position.y < 0f && Level_19_TeleprtCenter != null)
                {
                    target = Level_19_TeleprtCenter;

                }
            }
        }
    }
    

    void Boss_Move_Camera(GameObject MovePoint, GameObject BossCenter, int Map_Exit_Num)
    {
        // While the rabbit is short of the current exit z, the move point slides 0.5 units per
        // frame toward negative z, then snaps onto the boss center. From z 10 toward 8.8 it goes
        // 9.5, 9.0 and 8.5, then snaps to 8.8.
        if(Rabbit.position.z < Map_Eixt_zPos[Map_Eixt_Num])
        {
            if(MovePoint.transform.position.z > BossCenter.transform.position.z)
            {
                        MovePoint.transform.position -= new Vector3(0f, 0f, 0.5f);
            }
            else
            {
                MovePoint.transform.position = BossCenter.transform.position;
            }
        }
    }
}
