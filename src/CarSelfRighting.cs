/*
 * Flips the car back upright after it has stayed tilted past horizontal and slower than
 * velocityThreshold for waitTime seconds.
 */
using UnityEngine;

public class CarSelfRighting : MonoBehaviour
{
    private float lastOkTime;

    [SerializeField]
    private float waitTime = 3f;

    [SerializeField]
    private float velocityThreshold = 1f;

    private void Update()
    {
        if (transform.up.y > 0f || rigidbody.velocity.magnitude > velocityThreshold)
        {
            lastOkTime = Time.time;
        }

        if (Time.time > lastOkTime + waitTime)
        {
            RightCar();
        }
    }

    private void RightCar()
    {
        transform.position += Vector3.up;
        // Keeps the current heading but uses world up, which clears any roll.
        transform.rotation = Quaternion.LookRotation(transform.forward);
    }
}
