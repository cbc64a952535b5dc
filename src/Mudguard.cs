/*
 * Keeps a mudguard at a fixed car-relative offset from its wheel model and turns it with the
 * steering angle.
 */
using UnityEngine;

public class Mudguard : MonoBehaviour
{
    public Wheel wheel;

    private Quaternion originalRotation;
    private Vector3 offset;

    private void Start()
    {
        originalRotation = transform.localRotation;
        // Stored in car space so the offset turns with the car.
        offset = wheel.car.transform.InverseTransformDirection(transform.position - wheel.wheelModel.transform.position);
    }

    private void Update()
    {
        transform.localRotation = originalRotation * Quaternion.Euler(0, wheel.car.CurrentSteerAngle, 0);
        transform.position = wheel.wheelModel.transform.position + wheel.car.transform.TransformDirection(offset);
    }
}
