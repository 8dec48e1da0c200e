/*
 * Detects holes under the rabbit and runs its drop sequence through MMove.state. Each frame Ray
 * casts a 0.5-unit ray along this object's forward axis. When that ray and DropPos2's ray both
 * find nothing, state becomes drop, which turns off gravity on the Move rigidbody and blocks input
 * until 0.7 s have accumulated. It then becomes falldown with gravity back on. When both rays hit
 * again during falldown, state returns to none. A TeleportZone trigger resets the timer and raises
 * isTeleport, which the next Update clears.
 */
using UnityEngine;

public class Drop : MonoBehaviour
{
    public Move gravitySetting;
    public static bool dropState = false;
    private float DropDelayTime;
    public static bool isTeleport = false;
    private bool isFirstBottomObjecet;

   
    void Start()
    {
        DropDelayTime = 0;
        isTeleport = false;
        isFirstBottomObjecet = false;
    }

    // Update is called once per frame
    void Update()
    {
        Ray();
        
        if(MMove.state == MMove.moveState.drop)
        {
            DropDelayTime += Time.smoothDeltaTime;
            gravitySetting.rabbitRigidbody.useGravity = false;
            MMove.isRabbitInput = false;

            // At 60 fps smoothDeltaTime is about 0.0167 s, so the float lasts about 42 frames.
            if(DropDelayTime > 0.7f)
            {
                MMove.state = MMove.moveState.falldown;
                gravitySetting.rabbitRigidbody.useGravity = true;
                gravitySetting.rabbitRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
               
                dropState = false;
            }
        }

        if (isTeleport == true)
        {
            DropDelayTime = 0;
            isTeleport = false;
            MMove.isFlounder = true;
            Debug.Log("teleport");
        }

    }

    void Ray()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        float rayDistance = 0.5f;
        RaycastHit hit;
        if((!Physics.Raycast(new Vector3(transform.position.x,transform.position.y,transform.position.z),fwd,out hit, rayDistance)))
        {
            isFirstBottomObjecet = true;
        }
        else
        {
            isFirstBottomObjecet = false;
        }
        // The timer check keeps a falling rabbit from re-entering drop: after falldown,
        // DropDelayTime stays above 0.7 until landing, teleport or a trigger resets it.
        if(isFirstBottomObjecet == true && DropPos2.isSecondBottomObject == true && DropDelayTime <= 0.7f)
        {
            MMove.state = MMove.moveState.drop;
        }

        if(isFirstBottomObjecet == false && DropPos2.isSecondBottomObject == false && MMove.state == MMove.moveState.falldown)
        {
            Debug.Log("nonechange");
            DropDelayTime = 0;
            MMove.isFlounder = true;
            MMove.state = MMove.moveState.none;
        }

        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y, transform.position.z), fwd * rayDistance, Color.red);
    }

    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "TeleportZone")
        {
            isTeleport = true;
            DropDelayTime = 0;
        }
    }
}
