/*
 * Casts a 0.5-unit ray along its forward axis each frame and publishes in the static
 * isSecondBottomObject whether it found nothing, which Drop combines with its own ray to decide
 * drops and landings.
 */
using UnityEngine;

public class DropPos2 : MonoBehaviour
{
    public static bool isSecondBottomObject;

    void Start()
    {
        isSecondBottomObject = false;
    }

    void Update()
    {

        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        float rayDistance = 0.5f;
        RaycastHit hit;
        if ((!Physics.Raycast(new Vector3(transform.position.x, transform.position.y, transform.position.z), fwd, out hit, rayDistance)))
        {
           
           isSecondBottomObject = true; 
        }
        else
        {
            isSecondBottomObject = false;
        }
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y, transform.position.z), fwd * rayDistance, Color.blue);
    }


   
}
