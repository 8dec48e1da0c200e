using UnityEngine;

public class CameraShake : MonoBehaviour {

    public Transform camTransform;
    private Vector3 originalPos;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    /// <summary>
    /// Static, so setting it anywhere shakes every CameraShake. For example, 0.5 with
    /// decreaseFactor 1 lasts about half a second.
    /// </summary>
    public static float shake = 0;

    void Awake(){
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
    }

    void Update()
    {   
        // Captured each frame from the current position, so offsets build on the previous frame's
        // offset.
        originalPos = camTransform.localPosition;

        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Clamps negative leftovers so later checks start from zero.
            shake = 0f;
        }
    }

}
