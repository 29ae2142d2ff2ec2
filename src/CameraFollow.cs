/*
 * Moves the camera smoothly along the x axis after the object tagged Player, keeping the starting
 * horizontal offset and fixing the camera's y at 0 and z at -10.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private GameObject target;
    private Vector3 offset;

    public float smoothing = 5f;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        // The offset is taken once, so it is the camera-to-player gap at start.
        offset = transform.position - target.transform.position;
    }

    void FixedUpdate()
    {
        if (target != null)
        {
            Vector3 camPos = target.transform.position + offset;
            camPos = new Vector3(camPos.x, 0, -10);
            // Each step closes smoothing times deltaTime of the gap; for example 5 × 0.02 moves
            // the camera 10 percent closer.
            transform.position = Vector3.Lerp(transform.position, camPos, smoothing * Time.deltaTime);
        }
        else
        {
            // When the player object is gone, this component switches itself off and stops
            // following.
            GetComponent<CameraFollow>().enabled = false;
        }
    }

}
