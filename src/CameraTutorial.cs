/*
 * Follows the target each frame: the camera eases its height toward the target's height plus
 * height, sits distance units behind the target along its current yaw with no horizontal
 * smoothing, and looks at the target.
 */
using UnityEngine;

public class CameraTutorial : MonoBehaviour {

    public Transform target;
    public float distance;
    public float height;

    private float heightDamping = 3.0f;
    private float rotationDamping = 3.0f;

    void Update()
    {
        if (!target)
            return;

        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        

        // With heightDamping 3 and a 0.02-second frame, the camera closes 6% of the height gap
        // each frame.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);



        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);



        transform.LookAt(target);
    }
}
