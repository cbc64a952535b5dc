using UnityEngine;

/// <summary>
/// Drives the car's Rigidbody from a steer and an accel input, both from -1 to 1.
/// </summary>
public class CarController : MonoBehaviour
{
    public float maxSteerAngle = 30;
    public float maxSpeed = 20;
    public float acceleration = 8;
    public float brakeDeceleration = 16;
    public float driftSpeed = 8;
    public Save_score saves;

    public float CurrentSteerAngle { get; private set; }
    public float BrakeInput { get; private set; }

    public void Move(float steer, float accel)
    {
        steer = Mathf.Clamp(steer, -1, 1);
        accel = Mathf.Clamp(accel, -1, 1);
        CurrentSteerAngle = steer * maxSteerAngle;

        // Speed along the car's forward axis; negative while reversing.
        float speed = Vector3.Dot(rigidbody.velocity, transform.forward);
        // Reverse throttle brakes while the car moves forward, and drives it backward once stopped.
        BrakeInput = accel < 0 && speed > 0 ? -accel : 0;
        if (BrakeInput > 0)
        {
            speed = Mathf.Max(0, speed - BrakeInput * brakeDeceleration * Time.deltaTime);
        }
        else
        {
            speed = Mathf.Clamp(speed + accel * acceleration * Time.deltaTime, -maxSpeed, maxSpeed);
        }

        // The car turns by the steer angle in proportion to its speed: at top speed, the full
        // angle each second.
        transform.Rotate(0, CurrentSteerAngle * speed / maxSpeed * Time.deltaTime, 0);
        Vector3 drive = transform.forward * speed;
        rigidbody.velocity = new Vector3(drive.x, rigidbody.velocity.y, drive.z);

        saves.drifting = Mathf.Abs(steer) >= 0.5f && Mathf.Abs(speed) > driftSpeed;
    }
}
