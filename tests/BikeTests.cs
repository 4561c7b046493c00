/*
 * Runs a bike scene through Host, one call per frame, feeding each frame a line of
 * semicolon-separated inputs such as touches, wheel rpm, speed or key presses. Wheels reads the
 * wheel colliders in child order, and Frames repeats one line so that effects building over time
 * can settle before the checks on torques, gears, lights, smoke, lean, the tachometer log and
 * gizmos.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Touch positions as in TouchLayoutTests; both pedals drive the bike.
public class BikeTests
{
	const string Throttle = "touch 1728 162 stationary", Brake = "touch 1440 162 stationary";

	// The colliders that MotorControlStart builds: front, then back.
	static WheelCollider[] Wheels(Host host)
	{
		// Children without a WheelCollider are dropped, so indices 0 and 1 count wheels only,
		// whatever else sits among the children.
		return host.Scene.Bike.transform.children.Select(c => c.GetComponent<WheelCollider>()).Where(c => c != null).ToArray();
	}

	static void Frames(Host host, int count, string line)
	{
		for (int i = 0; i < count; i++)
		{
			host.Frame(line);
		}
	}

	[Fact]
	public void ThrottleDrivesTheRearWheelOrBoth()
	{
		Host host = new Host();
		Frames(host, 3, Throttle + "; rpm 100");
		WheelCollider[] wheels = Wheels(host);
		Assert.Equal(0f, wheels[0].motorTorque);
		Assert.True(wheels[1].motorTorque > 0);
		// With no input for 30 frames, the rear wheel loses its drive torque and is held with 200
		// of brake torque.
		Frames(host, 30, "");
		Assert.Equal(0f, wheels[1].motorTorque);
		Assert.Equal(200f, wheels[1].brakeTorque);

		host = new Host();
		// Setting All before the first frame makes the front wheel driven as well.
		host.Scene.Bike.wheelDrive = JWheelDrive2.All;
		Frames(host, 3, Throttle + "; rpm 100");
		Assert.True(Wheels(host)[0].motorTorque > 0);
	}

	[Fact]
	public void BrakeLightsBrakeTorqueAndSmoke()
	{
		Host host = new Host();
		Light light = host.Scene.Bike.brakeLights[0];
		Frames(host, 30, Throttle + "; speed 20");
		Assert.True(light.intensity < 1);
		Frames(host, 30, Throttle + "; " + Brake);
		Assert.True(light.intensity > 7);
		Assert.Equal(2000f, Wheels(host)[1].brakeTorque);
		ParticleEmitter[] smoke = host.Scene.Bike.transform.children.Where(c => c.gameObject.name == "WheelParticle")
			.Select(c => c.GetComponent<ParticleEmitter>()).ToArray();
		Assert.False(smoke[0].emit);
		Assert.True(smoke[1].emit);
		// Still braking but down to speed 5, the rear smoke stops, so the smoke depends on speed
		// as well as on the brake.
		host.Frame(Throttle + "; " + Brake + "; speed 5");
		Assert.False(smoke[1].emit);
	}

	[Fact]
	public void BrakeAtStandstillReverses()
	{
		Host host = new Host();
		Frames(host, 3, Brake);
		Assert.Equal(0, host.Scene.Bike.currentGear);
		Assert.True(Wheels(host)[1].motorTorque < 0);
		Assert.Equal(0.2f, host.Scene.Bike.rigidbody.centerOfMass.z, 0.001f);
	}

	[Fact]
	public void AutomaticUpshiftWithWheelRpm()
	{
		Host host = new Host();
		Frames(host, 40, Throttle + "; rpm 400");
		Assert.Equal(2, host.Scene.Bike.currentGear);
	}

	[Fact]
	public void PageUpAndDownShiftAfterTheLockout()
	{
		Host host = new Host();
		host.Frame("key page down");
		Assert.Equal(0, host.Scene.Bike.currentGear);
		host.Frame("key page up");
		Assert.Equal(0, host.Scene.Bike.currentGear);
		// The page up right after page down is held off, and five idle frames later one goes
		// through. After that shift, 45 held frames (0.9 s at Time's 0.02 s step) still fall in
		// the lockout, and 10 more (1.1 s) pass it.
		Frames(host, 5, "");
		host.Frame("key page up");
		Assert.Equal(1, host.Scene.Bike.currentGear);
		Frames(host, 45, "key page up");
		Assert.Equal(1, host.Scene.Bike.currentGear);
		Frames(host, 10, "key page up");
		Assert.Equal(2, host.Scene.Bike.currentGear);
	}

	[Fact]
	public void LeansWithSpeedAndSteer()
	{
		Host host = new Host();
		host.Frame("");
		host.Scene.Touch.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleBrakeWheel_Steer);
		// A finger right of the wheel centre (288, 270) at speed 100 gives 9 degrees on the front
		// collider and on bikeSteer, and after 80 frames a lean of 330, that is 30 degrees.
		Frames(host, 80, "touch 430 270 stationary; speed 100");
		Assert.Equal(330f, host.Scene.Bike.transform.eulerAngles.z, 0.5f);
		Assert.Equal(9f, Wheels(host)[0].steerAngle, 0.01f);
		Assert.Equal(9f, host.Scene.Bike.bikeSteer.localEulerAngles.y, 0.01f);
	}

	[Fact]
	public void TachometerNeedleFollowsMotorRpm()
	{
		Host host = new Host();
		Frames(host, 10, Throttle + "; rpm 400");
		float angle = float.Parse(host.Log.Single(l => l.StartsWith("RotateAroundPivot")).Split(' ')[1]);
		// The needle sweeps 300 degrees from -150 over 0 to 5500 motor rpm; for example, 2750 rpm
		// gives -150 + 150 = 0.
		Assert.Equal(-150 + 300 * host.Scene.Bike.motorRPM / 5500, angle, 0.01f);
		Assert.True(angle > -150);
		Assert.Contains("Label 1", host.Log);
	}

	[Fact]
	public void GizmoDrawsOnlyWhenNotPlaying()
	{
		Host host = new Host();
		host.DrawGizmos();
		Assert.Contains(host.Log, l => l.StartsWith("DrawCube (0.0, 0.0, 0.0) size (0.5, 1.0, 2.5)"));
		Assert.Contains(host.Log, l => l.StartsWith("DrawSphere (0.0, -0.2, 0.0)"));
		host.Frame("");
		Assert.DoesNotContain(host.Log, l => l.StartsWith("DrawCube") || l.StartsWith("DrawSphere"));
	}
}
