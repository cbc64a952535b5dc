using UnityEngine;

/// <summary>
/// Input for cars
/// </summary>
[RequireComponent(typeof (CarController))]
public class CarUserControl : MonoBehaviour
{
    private CarController car; // the car controller we want to use
    public WheelRotation Steer;

    private void Awake()
    {
        // get the car controller
        car = GetComponent<CarController>();
    }

    private void FixedUpdate()
    {
        // pass the input to the car!
        float h = Steer.num_to_send;
        // Only throttle reads an input axis; steering comes from the on-screen wheel.
        float v = CrossPlatformInput.GetAxis("Vertical");
        car.Move(h, v);
    }
}
