/*
 * Keeps the camera at the offset it had from target in Start, easing toward it each physics step;
 * smoothing 5 closes about 10% of the gap per 0.02 s step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    public Transform target;
    public float smoothing = 5f;

    Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        offset = transform.position - target.position;
    }

    void FixedUpdate()
    {
        if (target)
        {
            Vector3 targetCamPos = target.position + offset;
            transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
        }
    }
}
