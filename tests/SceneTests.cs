/*
 * xUnit tests that build a fresh Scene for each test and check the car and camera scripts by the
 * strings their vectors print to two decimals. The constructor resets the static Input state and
 * CameraControl flags first, because statics outlive each test instance. By default a touch moves
 * at height 1200 with both mouse axes at 1, so one Frame orbits the camera from SetUp to Orbited.
 */
using UnityEngine;
using Xunit;

public class SceneTests {
    const string SetUp = "(-7.00, 8.00, 3.00)", Orbited = "(-3.53, 5.19, 3.45)";
    Scene scene;

    public SceneTests() {
        Input.axes = new() { ["Mouse X"] = 1, ["Mouse Y"] = 1 };
        Press(TouchPhase.Moved, 1200);
        CameraControl.Accel = CameraControl.Brake = CameraControl.Steer = false;
        scene = new Scene();
    }

    static void Press(TouchPhase phase, float y) {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2 { x = 540, y = y } } };
    }

    string Camera => scene.cam.transform.position.ToString();

    [Fact]
    public void CarStartLowersCentreOfMass() {
        Assert.Equal("(0.10, -0.80, 0.20)", scene.car.GetComponent<Rigidbody>().centerOfMass.ToString());
    }

    [Fact]
    public void CarFixedUpdateDrivesWheels() {
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = -0.5f;
        scene.Frame();
        CarController car = scene.car;
        Assert.Equal(new[] { -50f, -50, -5, -5 }, new[] { car.WheelRL.motorTorque, car.WheelRR.motorTorque, car.WheelFL.steerAngle, car.WheelFR.steerAngle });
    }

    [Fact]
    public void CameraStartsBehindCarLookingAtIt() {
        // The car sits at (5, 0, 3) facing +x, and the camera is 12 behind and 8 above it, so it
        // looks along (12, -8, 0) divided by the length 14.42, which is (0.83, -0.55, 0).
        Assert.Equal(SetUp + " (0.83, -0.55, 0.00)", Camera + " " + scene.cam.transform.forward);
    }

    [Fact]
    public void CameraOrbitsWhileTouchMovesInBand() {
        scene.Frame();
        Assert.Equal(Orbited, Camera);
    }

    [Fact]
    public void CameraWithoutTargetStays() {
        scene.cam.target = null;
        scene.Frame();
        Assert.Equal(SetUp, Camera);
    }

    /// <summary>
    /// One turn is added or removed before clamping: 370 becomes 10, 730 only becomes 370 and then
    /// clamps to 80, and -370 becomes -10.
    /// </summary>
    [Theory]
    [InlineData(370, 10, 80, 10)]
    [InlineData(730, 10, 80, 80)]
    [InlineData(-370, -360, 360, -10)]
    public void ClampAngleWrapsOneTurnThenClamps(float angle, float min, float max, float expected) {
        Assert.Equal(expected, CameraControl.ClampAngle(angle, min, max));
    }

    /// <summary>
    /// 864 and 1632 are 0.45 and 0.85 of the 1920-pixel screen height; a touch at the lower edge
    /// starts an orbit, and one at the upper edge does not.
    /// </summary>
    [Theory]
    [InlineData(864, Orbited)]
    [InlineData(863, SetUp)]
    [InlineData(1632, SetUp)]
    public void OrbitStartsOnlyInsideBand(float y, string position) {
        Press(TouchPhase.Moved, y);
        scene.Frame();
        Assert.Equal(position, Camera);
    }

    [Theory]
    [InlineData(true, TouchPhase.Moved)]
    [InlineData(false, TouchPhase.Ended)]
    public void DriveControlOrEndedTouchStopsOrbit(bool steer, TouchPhase phase) {
        scene.Frame();
        CameraControl.Steer = steer;
        Press(phase, 1200);
        scene.Frame();
        Assert.Equal(Orbited, Camera);
    }
}
