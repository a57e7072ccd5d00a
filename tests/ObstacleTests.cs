/*
 * Checks the time-driven obstacle scripts. Each test builds its objects under the inactive scene
 * root, wakes them with Activate and advances the clock with Engine.Run or Engine.Frame. It then
 * reads back transforms, animation speeds and parenting. Rotations go through the Turned helper,
 * and positions use tolerances sized to the frame steps.
 */
using System;
using UnityEngine;
using Xunit;

public class ObstacleTests : EngineTest
{
    /// <summary>
    /// Passes when the rotation matches expected up to sign. q and -q are the same rotation, so the
    /// absolute dot product is used, and 0.9999 leaves room for per-frame rounding. A failure
    /// message carries the object's name and Euler angles.
    /// </summary>
    static void Turned(Quaternion expected, Transform t) { Assert.True(Math.Abs(Quaternion.Dot(expected, t.rotation)) > 0.9999f, t.name + " " + t.eulerAngles); }

    [Fact]
    public void MoversTurnAndSlideWithTime()
    {
        spin fan = Obj("Fan").AddComponent<spin>();
        // At 45 degrees per second, two seconds of running gives the 90-degree yaw asserted below.
        fan.RotationSpeed = 45;
        RotateObject coin = Obj("Coin").AddComponent<RotateObject>();
        // With rotate off, the coin is still expected to reach 14 degrees of yaw after two
        // seconds.
        coin.rotate = false;
        GameObject slider = Obj("Slider");
        // Only x is expected to change. After two seconds the slider is at x = -3 with y 1 and z 2
        // kept, and after nine seconds it is at x = 3.
        slider.transform.position = new Vector3(0, 1, 2);
        slider.AddComponent<TranslateObject>();
        GameObject wheel = Obj("Wheel");
        // Rotate mode is expected to turn the wheel about the x axis, 100 degrees in two seconds.
        wheel.AddComponent<ArrowMovement>().Rotate = true;
        GameObject rotator = Obj("Rotator");
        // Rotator mode is expected to yaw 60 degrees in two seconds, 30 per second.
        rotator.AddComponent<ArrowMovement>().Rotator = true;
        // Activate comes after every field is set, so each script wakes with its final settings.
        Activate();
        Engine.Run(2);
        Turned(Quaternion.AngleAxis(90, Vector3.up), fan.transform);
        Turned(Quaternion.AngleAxis(14, Vector3.up), coin.transform);
        Turned(Quaternion.AngleAxis(100, Vector3.right), wheel.transform);
        Turned(Quaternion.AngleAxis(60, Vector3.up), rotator.transform);
        Assert.Equal(new Vector3(-3, 1, 2), slider.transform.position);
        Engine.Run(7);
        // Seven more seconds, nine in all, bring the slider to x = 3; the 0.01 tolerance absorbs
        // the frame steps.
        Assert.Equal(3, slider.transform.position.x, 0.01);
    }

    [Fact]
    public void SwingersTurnBackEachPeriod()
    {
        GameObject arrow = Obj("Arrow");
        arrow.AddComponent<ArrowMovement>().ForwardBack = true;
        GameObject axe = Obj("Axe");
        axe.AddComponent<ElementMovement>().RotatePart = true;
        // These are the two extremes of the axe swing: yaw 90 with a roll of -30 or +30 degrees.
        // The test only asks which extreme the axe is nearer, not for an exact angle.
        Quaternion left = Quaternion.Euler(0, 90, -30), right = Quaternion.Euler(0, 90, 30);
        Activate();
        // At about half a second the arrow is expected half a unit back on z, and the axe nearer
        // its left extreme.
        Engine.Run(0.52f);
        Assert.Equal(-0.5, arrow.transform.position.z, 0.05);
        Assert.True(Math.Abs(Quaternion.Dot(axe.transform.rotation, left)) > Math.Abs(Quaternion.Dot(axe.transform.rotation, right)));
        Engine.Run(0.5f);
        // Another half second returns the arrow to z = 0, one full forward-back cycle.
        Assert.Equal(0, arrow.transform.position.z, 0.05);
        Engine.Run(1);
        // Two seconds after the start, the axe is expected to have swung over to be nearer the
        // right extreme.
        Assert.True(Math.Abs(Quaternion.Dot(axe.transform.rotation, right)) > Math.Abs(Quaternion.Dot(axe.transform.rotation, left)));
    }

    [Fact]
    public void AnimationsRunAtTheirSpeeds()
    {
        GameObject stick = Obj("Stick");
        Animation stickAnim = stick.AddComponent<Animation>();
        ArrowMovement mover = stick.AddComponent<ArrowMovement>();
        // One ArrowMovement carries three modes at once, and each mode sets the speed of its own
        // clip on the same Animation.
        mover.StickMoveUp = mover.SeeSaw = mover.LeftRight = true;
        GameObject car = Obj("RallyCar");
        Animation carAnim = car.AddComponent<Animation>();
        GameObject start = Body(Obj("RallyStart"), Vector3.zero, trigger: true);
        // The Player-tagged cat sits inside this trigger from the first frame. The car's Moving
        // clip is expected to stay stopped through 1.9 seconds and to be playing by 2.1 seconds at
        // speed 0.4.
        start.AddComponent<RallyScript>().MovingObj = car;
        Body(Obj("Cat", "Player"), Vector3.zero, rigidbody: true);
        Activate();
        Engine.Run(1.9f);
        Assert.Equal(0.3f, stickAnim["StickMove"].speed);
        Assert.Equal(0.3f, stickAnim["SeeSaw"].speed);
        Assert.Equal(0.2f, stickAnim["LeftRight"].speed);
        Assert.False(carAnim.IsPlaying("Moving"));
        Engine.Run(0.2f);
        Assert.True(carAnim.IsPlaying("Moving"));
        Assert.Equal(0.4f, carAnim["Moving"].speed);
    }

    [Fact]
    public void PlatesDropAndPlatformsCarryThePlayer()
    {
        GameObject plate = Body(Obj("Plate"), Vector3.zero, trigger: true, rigidbody: true);
        Rigidbody plateBody = plate.GetComponent<Rigidbody>();
        // Kinematic and without gravity, the plate hangs in place. It is expected to stay that way
        // through 3.9 seconds with the cat touching it, then fall by 4.1 seconds.
        plateBody.isKinematic = true;
        plateBody.useGravity = false;
        plate.AddComponent<WallPlatesScript>();
        Body(Obj("Cat", "Player"), Vector3.zero, rigidbody: true);
        GameObject platform = Body(Obj("Platform"), new Vector3(10, 0, 0), trigger: true);
        platform.AddComponent<JKeepCharOnPlatform>();
        // Cat2 starts inside the platform trigger, so the platform is expected to adopt it as a
        // child.
        GameObject rider = Body(Obj("Cat2", "Player"), new Vector3(10, 0, 0), rigidbody: true);
        Activate();
        Engine.Run(3.9f);
        Assert.True(plateBody.isKinematic);
        Assert.Same(platform.transform, rider.transform.parent);
        // Moving the parent carries the child, so after one frame the rider is at (10, 0, 5)
        // without any motion of its own.
        platform.transform.position += new Vector3(0, 0, 5);
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(10, 0, 5), rider.transform.position);
        Engine.Run(0.2f);
        Assert.False(plateBody.isKinematic);
        Assert.True(plateBody.useGravity);
        // Moving the rider outside the trigger is expected to unparent it while keeping its world
        // position at (50, 0, 0).
        rider.transform.position = new Vector3(50, 0, 0);
        Engine.Frame(0.02f);
        Assert.Null(rider.transform.parent);
        Assert.Equal(new Vector3(50, 0, 0), rider.transform.position);
    }

    [Fact]
    public void RunnersTurnBackAtTheirMarks()
    {
        // The log is expected to return to this InitialPoint-tagged object at z = -5 after
        // reaching the Checker-tagged trigger at z = 3.
        Obj("Start", "InitialPoint").transform.position = new Vector3(0, 0, -5);
        Body(Obj("Checker", "Checker"), new Vector3(0, 0, 3), trigger: true);
        GameObject runner = Body(Obj("Log"), Vector3.zero, rigidbody: true);
        // TranformZ is expected to move the log along +z at 3 units per second, so 0.4 seconds
        // gives z = 1.2.
        runner.AddComponent<TranformZ>();
        GameObject point1 = Body(Obj("Point1"), new Vector3(-6, 0, 20), trigger: true);
        GameObject point2 = Body(Obj("point2"), new Vector3(6, 0, 20), trigger: true);
        GameObject cat2 = Body(Obj("cat2"), new Vector3(0, 0, 20), rigidbody: true);
        GameObject cat3 = Body(Obj("cat3"), new Vector3(0, 0, 20), rigidbody: true);
        // Both cats get the same two points, at x = -6 and x = 6.
        foreach (GameObject cat in new[] { cat2, cat3 })
        {
            MoveMent walk = cat.AddComponent<MoveMent>();
            walk.Point1 = point1.transform;
            walk.Point2 = point2.transform;
        }
        Activate();
        Engine.Run(0.4f);
        Assert.Equal(1.2, runner.transform.position.z, 0.01);
        Engine.Run(0.6f);
        // By one second the log has passed z = 3 and is expected back between -5 and -4.
        Assert.InRange(runner.transform.position.z, -5f, -4f);
        // The two identical cats are expected to head opposite ways, 2 units each in one second,
        // each facing its direction of travel.
        Assert.Equal(2, cat2.transform.position.x, 0.01);
        Assert.Equal(-2, cat3.transform.position.x, 0.01);
        Assert.Equal(Vector3.right, cat2.transform.forward);
        Assert.Equal(Vector3.left, cat3.transform.forward);
        // Three more seconds take each cat to its point and back. Both are expected to have turned
        // around, with cat2 then within x 0 to 4.5.
        Engine.Run(3);
        Assert.InRange(cat2.transform.position.x, 0f, 4.5f);
        Assert.Equal(Vector3.left, cat2.transform.forward);
        Assert.Equal(Vector3.right, cat3.transform.forward);
        NoErrors();
    }
}
