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
        originalPos = camTransform.localPosition;
    }

    void Update()
    {   
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
            // The shake has run out: back to where it started.
            if (shake <= 0)
            {
                camTransform.localPosition = originalPos;
            }
        }
        else
        {
            // Captured only while still, so each offset is taken from the resting position.
            originalPos = camTransform.localPosition;
            // Clamps negative leftovers so later checks start from zero.
            shake = 0f;
        }
    }

}
