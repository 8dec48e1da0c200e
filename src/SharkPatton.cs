/*
 * Flies a shark along a looping chain of Target waypoints. Each frame it moves forward along its
 * facing by speed × dt, capped at the distance left. On arrival (within 0.1 units, or 0.1 below
 * the target's height) CheckLimit snaps its height and advances targetNum with wraparound, and the
 * shark looks at the next target. Fixed indices drive the pattern: a next target of 1 or 6 doubles
 * speed, 3 or 8 starts a pitched arc, and 4 or 9 restores speed. Start reads Target[8], so the
 * array needs at least nine entries.
 */
using UnityEngine;

public class SharkPatton : MonoBehaviour
{
    public Transform[] Target;
    Vector3 resultDistance;

    Vector3 targetRot;
    public int targetNum;
    public float speed;
    float originalSpeed;
    float jumpDistance1; //첫번째 원
    float jumpDistance2; //두번째 원
    float HalfCircumference;
    float SecondRot;

    public int sharkState;
    // Start is called before the first frame update
    void Start()
    {
        targetNum = 0;
        jumpDistance1 = Vector3.Distance(Target[2].position, Target[3].position) / 2; //3번째의 거리를 2로나눔.
        jumpDistance2 = Vector3.Distance(Target[7].position, Target[8].position) / 2; //8번째의 거리를 2로나눔.
        HalfCircumference = jumpDistance1 * 3.14f; //반지름과 원주율(3.14)를 곱함.
        // Degrees per second that sweep 180° in the time needed to cover half the circle. A radius
        // of 2 gives 6.28 units, so at speed 4 the rate is 4 / 6.28 × 180 ≈ 114.6°/s.
        SecondRot = speed / HalfCircumference * 180; //원 한바퀴의 각도를 계산.
        originalSpeed = speed;
        sharkState = 0;
    }

    // Update is called once per frame
    void Update()
    {
       
        SharkMove();
       
       
    }


    void CheckLimit()
    {
        // Snaps height to the reached target before advancing, so any vertical drift from the arc
        // does not carry into the next leg.
        this.transform.position = new Vector3(this.transform.position.x, Target[targetNum].position.y, this.transform.position.z);
  
        Debug.Log("checklimit");
        targetNum = targetNum + 1;

        if(targetNum >= Target.Length)
        {
            targetNum = 0;
        }
    }

    void SharkMove()
    {
        float distance = Vector3.Distance(Target[targetNum].position, transform.position);
        // Capping the step at the remaining distance keeps a straight leg from overshooting its
        // target.
        float move = Mathf.Min(distance, speed * Time.smoothDeltaTime);
        gameObject.transform.Translate(Vector3.forward * move);
        //현재위치와 목표위치가 0.1이하일 때, 위치의 y값이 목표위치의 y값보다 작거나 같을 때 
        if ((gameObject.transform.position - Target[targetNum].position).magnitude <= 0.1f || transform.position.y <= Target[targetNum].position.y - 0.1f)
        {
            CheckLimit();
            //Target을 바라보게 회전하기.
            transform.LookAt(Target[targetNum]);
            if (targetNum == 1 || targetNum == 6)
            {
               
                speed = originalSpeed * 2;
                sharkState = 1;
            }
            else if (targetNum == 3 || targetNum == 8)
            {
                if (targetNum == 3)
                {
                    
                    // Recomputed on entry because speed has been doubled since index 1, which
                    // doubles the turn rate to match.
                    HalfCircumference = jumpDistance1 * 3.14f; //반지름과 원주율(3.14)를 곱함.
                    SecondRot = speed / HalfCircumference * 180; //원 한바퀴의 각도를 계산.
                }
                if (targetNum == 8)
                {
                    
                    HalfCircumference = jumpDistance2 * 3.14f;
                    SecondRot = (speed / HalfCircumference) * 180;
                }
                transform.Rotate(new Vector3(270, 0, 0));
            }

            if (targetNum == 4 || targetNum == 9)
            {
                
                speed = originalSpeed;
                transform.Rotate(new Vector3(0, 0, 0));
                sharkState = 0;
            }        
        }

        // While heading to 3 or 8, the shark pitches by SecondRot × dt every frame, which adds up
        // to about 180° over the half circle.
        if(targetNum == 3 || targetNum == 8)
        {
            sharkState = 2;
            transform.Rotate(new Vector3(SecondRot * Time.smoothDeltaTime, 0, 0));
        }


    }
}
