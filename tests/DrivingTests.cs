/*
 * Drives the steering wheel, car controller, brake light, mudguard, self-righting and skid-trail
 * scripts through the stub Host, which steps frames while the tests set the Vertical axis and the
 * fingers on screen. Each test builds its own objects with Make and Add, runs a number of steps,
 * then asserts on speeds, angles, rotations and whether objects are shown or destroyed.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class DrivingTests : World
{
    /// <summary>
    /// Every finger carries id 1, so successive SetTouches calls describe one finger moving through
    /// its phases.
    /// </summary>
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
        Mudguard guard = Add<Mudguard>("guard", 1);
        guard.wheel = front;

        // The downward speed set first must survive the run, which shows that driving leaves the
        // vertical velocity as it was.
        body.velocity.y = -1;
        Host.SetAxis("Vertical", 1);
        Host.Run(50);
        Assert.InRange(body.velocity.z, 7, 9);
        Assert.Equal(-1, body.velocity.y);
        Assert.True(car.transform.position.z > 3);

        // The wheel's centre is at (180, 210): a finger from its top to its right turns it fully.
        Host.SetTouches(Finger(180, 300, TouchPhase.Began));
        Host.Run();
        // From the centre (180, 210), the finger goes from 90 above to 100 to the right, a quarter
        // turn. That reaches maximumAngle 90 and so the full steer angle.
        Host.SetTouches(Finger(280, 210, TouchPhase.Moved));
        Host.Run(20);
        Assert.Equal(controller.maxSteerAngle, controller.CurrentSteerAngle, 3);
        Assert.True(car.transform.forward.x > 0.05f);
        Assert.Equal(Quaternion.Euler(0, controller.maxSteerAngle, 0).y, guard.transform.localRotation.y, 3);
        Assert.True(guard.transform.position == car.transform.right);
        Assert.False(brake.renderer.enabled);

        // Pulling back while still moving forward counts as braking and lights the brake light at
        // once; once the car is reversing, the light goes out.
        Host.SetAxis("Vertical", -1);
        Host.Run();
        Assert.True(brake.renderer.enabled);
        Host.Run(60);
        Assert.True(Vector3.Dot(body.velocity, car.transform.forward) < 0);
        Assert.False(brake.renderer.enabled);
    }

    [Fact]
    public void The_wheel_turns_with_its_finger_within_the_limit_and_returns_when_let_go()
    {
        WheelRotation wheel = Add<WheelRotation>("Wheely"), right = Add<WheelRotation>("right");
        wheel.maximumAngle = right.maximumAngle = 90;
        right.hand_side = true;
        Host.Run();
        Host.SetTouches(Finger(180, 300, TouchPhase.Began));
        Host.Run();
        // Measured from the centre, (200, 120) is 20 right and 90 below, about 167 degrees
        // clockwise from the top. The angle is therefore held at the 90 limit, while the
        // right-hand wheel stays at 0.
        Host.SetTouches(Finger(200, 120, TouchPhase.Moved));
        Host.Run(2);
        Assert.Equal(90, wheel.GetAngle());
        Assert.Equal(1, wheel.num_to_send);
        Assert.Equal(0, right.GetAngle());

        Host.SetTouches(Finger(200, 120, TouchPhase.Ended));
        Host.Run();
        Host.SetTouches();
        // With no finger, the wheel eases back 40 degrees in ten steps, from 90 to 50.
        Host.Run(10);
        Assert.Equal(50, wheel.GetAngle(), 3);

        // The right-hand wheel's centre is at (1075, 210).
        Host.SetTouches(Finger(1075, 300, TouchPhase.Began));
        Host.Run();
        Host.SetTouches(Finger(1095, 120, TouchPhase.Moved));
        Host.Run();
        Assert.Equal(90, right.GetAngle());
    }

    [Fact]
    public void The_gui_wheel_turns_up_to_70_degrees_resets_on_release_and_eases_back()
    {
        RotatableGuiItem item = Add<RotatableGuiItem>("wheel");
        item.wheel = Add<GUITexture>("texture");
        // The texture covers the whole 1280 by 800 screen, so HitTest accepts any touch.
        item.wheel.pixelInset = new Rect(0, 0, 1280, 800);
        Host.Run();
        // The wheel's pivot is at (215, 215) on screen: from below it to its lower right is -45 degrees.
        Host.SetTouches(Finger(215, 115, TouchPhase.Began));
        Host.Run();
        Host.SetTouches(Finger(315, 115, TouchPhase.Moved));
        Host.Run();
        Assert.Equal(-45, item.jangle, 3);
        // rotateAngle is the angle over the 70-degree range: -45 / 70 is about -0.643.
        Assert.Equal(-45 / 70f, item.rotateAngle, 3);
        Host.SetTouches(Finger(315, 215, TouchPhase.Moved));
        Host.Run();
        Assert.Equal(-45, item.jangle, 3);

        // Lifting the finger zeroes jangle and rotateAngle at once. SrotateAngle is left below -1
        // and must ease to exactly 0 within five steps.
        Host.SetTouches(Finger(315, 215, TouchPhase.Ended));
        Host.Run();
        Assert.Equal((0f, 0f), (item.jangle, item.rotateAngle));
        Assert.True(item.SrotateAngle < -1);
        Host.SetTouches();
        Host.Run(5);
        Assert.Equal(0, item.SrotateAngle);
    }

    [Fact]
    public void An_upturned_slow_car_is_set_upright_after_the_wait()
    {
        GameObject car = Make("car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<CarSelfRighting>();
        car.transform.rotation = Quaternion.Euler(0, 0, 180);
        // The car stays upside down through 140 steps and must be upright, at height 1, within the
        // next 20.
        Host.Run(140);
        Assert.True(car.transform.up.y < 0);
        Host.Run(20);
        Assert.True(car.transform.up.y > 0.99f);
        Assert.Equal(1, car.transform.position.y, 3);
    }

    [Fact]
    public void A_detached_skid_trail_waits_fades_and_is_destroyed()
    {
        GameObject trail = Make("trail");
        trail.transform.parent = Make("car").transform;
        Renderer renderer = trail.AddComponent<Renderer>();
        SkidTrail skid = trail.AddComponent<SkidTrail>();
        foreach (string field in new[] { "persistTime", "fadeDuration" })
        {
            // persistTime and fadeDuration are private instance fields, hence the binding flags. A
            // misspelt name makes GetField return null and SetValue throw.
            typeof(SkidTrail).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(skid, 1f);
        }
        // While the trail is still a child of the car it must survive, so only the unparenting
        // below starts its wait.
        Host.Run(150);
        Assert.True(trail);
        trail.transform.parent = null;
        Host.Run(75);
        // Taking each step as one 0.02 s frame, 75 steps are 1.5 s. That is the one-second wait
        // plus half the one-second fade, so alpha should be near 0.5.
        Assert.InRange(renderer.material.color.a, 0.3f, 0.7f);
        // Forty more steps go past the end of the fade, after which the destroyed trail tests
        // false.
        Host.Run(40);
        Assert.False(trail);
    }
}
