using UnityEngine;
using Xunit;

public class DrivingTests : World
{
    static Touch Finger(float x, float y, TouchPhase phase) =>
        new Touch { fingerId = 1, position = new Vector2(x, y), phase = phase };

    [Fact]
    public void Wheel_and_pedal_drive_steer_brake_and_reverse_the_car()
    {
        WheelRotation wheel = Add<WheelRotation>("Wheely");
        wheel.maximumAngle = 90;
        GameObject car = Make("car");
        Rigidbody body = car.AddComponent<Rigidbody>();
        CarController controller = car.AddComponent<CarController>();
        controller.saves = saves;
        car.AddComponent<CarUserControl>().Steer = wheel;
        BrakeLight brake = Add<BrakeLight>("brake");
        brake.gameObject.AddComponent<Renderer>();
        brake.car = controller;
        Wheel front = Add<Wheel>("wheel");
        front.car = controller;
        front.wheelModel = Make("model").transform;
        Mudguard guard = Add<Mudguard>("guard");
        guard.wheel = front;

        Host.SetAxis("Vertical", 1);
        Host.Run(50);
        Assert.InRange(body.velocity.z, 7, 9);
        Assert.True(car.transform.position.z > 3);

        // The wheel's centre is at (180, 210): a finger from its top to its right turns it fully.
        Host.SetTouches(Finger(180, 300, TouchPhase.Began));
        Host.Run();
        Host.SetTouches(Finger(280, 210, TouchPhase.Moved));
        Host.Run(20);
        Assert.Equal(controller.maxSteerAngle, controller.CurrentSteerAngle, 3);
        Assert.True(car.transform.forward.x > 0.05f);
        Assert.Equal(Quaternion.Euler(0, controller.maxSteerAngle, 0).y, guard.transform.localRotation.y, 3);
        Assert.False(brake.renderer.enabled);

        Host.SetAxis("Vertical", -1);
        Host.Run();
        Assert.True(brake.renderer.enabled);
        Host.Run(60);
        Assert.True(Vector3.Dot(body.velocity, car.transform.forward) < 0);
        Assert.False(brake.renderer.enabled);
    }
}
