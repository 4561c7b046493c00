/*
 * Drives the car demo scene through Host with one input line per frame. It checks what each touch
 * template feeds into the driver inputs and wheel colliders, along with gear changes, the camera,
 * restart, pause and the on-screen labels. Positions are screen pixels at 1920 by 1080.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Touch positions as in TouchLayoutTests.
public class CarTests
{
	[Fact]
	public void EachKindOfTemplateGivesThrottleBrakeAndReverse()
	{
		Host host = new Host();
		RGK_BasicCar car = host.Scene.Car;
		host.Frame("");
		// With no finger down, the default template holds brake input at 1 and gives no drive
		// torque.
		Assert.Equal(1f, host.Scene.Driver.brakeInput);
		Assert.Equal(0f, car.RearLeftWheel.motorTorque);
		// Holding brake at standstill first sets reversing; only the next frame drives the rear
		// wheels backwards, with their brake torque released.
		host.Frame("touch 1440 162 stationary");
		Assert.True(car.IsReversing);
		host.Frame("touch 1440 162 stationary");
		Assert.True(car.RearLeftWheel.motorTorque < 0);
		Assert.Equal(0f, car.RearLeftWheel.brakeTorque);

		host.Scene.Touch.SwitchTemplate(TouchDriveManager.eControlTemplate.BrakeButton_Steer);
		host.Frame("");
		// In BrakeButton_Steer, throttle input is 1 without any touch; the brake touch then sets
		// brake input to 1.
		Assert.Equal(1f, host.Scene.Driver.throttleInput);
		host.Frame("touch 1440 162 stationary");
		Assert.Equal(1f, host.Scene.Driver.brakeInput);

		host.Scene.Touch.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleButton_Steer);
		host.Frame("");
		// With no touch in ThrottleButton_Steer, the car brakes with 2000 on the front wheels and
		// gives no drive.
		Assert.Equal(2000f, car.FrontLeftWheel.brakeTorque);
		Assert.Equal(0f, car.RearLeftWheel.motorTorque);
		// The first frame ends the reversing that the standstill brake set.
		host.Frame("touch 1728 162 stationary");
		host.Frame("touch 1728 162 stationary");
		Assert.True(car.RearLeftWheel.motorTorque > 0);
	}

	[Fact]
	public void TiltAndButtonsSteerTheFrontWheels()
	{
		Host host = new Host();
		host.Frame("touch 422 162 stationary");
		Assert.Equal(30f, host.Scene.Car.FrontLeftWheel.steerAngle);
		host.Scene.Touch.SwitchTemplate(TouchDriveManager.eControlTemplate.BrakeTilt_Steer);
		host.Frame("tilt 0.9 -0.2 0");
		// The -0.2 tilt component gives -15 degrees by default; after UseXAxis, the 0.9 component
		// gives 30, the same as the steer-right button.
		Assert.Equal(-15f, host.Scene.Car.FrontLeftWheel.steerAngle, 0.01f);
		host.Scene.Driver.UseXAxis = true;
		host.Frame("");
		Assert.Equal(30f, host.Scene.Car.FrontRightWheel.steerAngle, 0.01f);
	}

	[Fact]
	public void GearsShiftWithRpmOrTheShiftButtons()
	{
		Host host = new Host();
		RGK_BasicCar car = host.Scene.Car;
		host.Frame("rpm 1000");
		Assert.Equal(1, car.EngineGear);
		host.Frame("rpm 500");
		// Rpm 500 keeps gear 1 while 100 drops to 0, so the downshift point lies between them.
		Assert.Equal(1, car.EngineGear);
		host.Frame("rpm 100");
		Assert.Equal(0, car.EngineGear);

		host.Scene.Touch.SwitchTemplate(TouchDriveManager.eControlTemplate.ShifterOnly);
		// Six presses on shift up end on the last gear index, and one press at (1728, 356) then
		// steps one gear down.
		for (int i = 0; i < 6; i++)
		{
			host.Frame("touch 1728 486 stationary");
		}
		Assert.Equal(car.GearRatio.Length - 1, car.EngineGear);
		host.Frame("touch 1728 356 stationary");
		Assert.Equal(car.GearRatio.Length - 2, car.EngineGear);
	}

	[Fact]
	public void CameraSwitchesAndLooksBack()
	{
		Host host = new Host();
		SmoothCamera camera = host.Scene.Camera;
		for (int i = 0; i < 60; i++)
		{
			host.Frame("touch 1344 972 stationary");
		}
		// Holding look back for 60 frames turns the camera to 180 degrees and places it on the
		// positive z side.
		Assert.Equal(180f, camera.transform.eulerAngles.y, 0.5f);
		Assert.True(camera.transform.position.z > 0);
		// The camera button switches to the bumper target and sticks to it at z 2.2; with look
		// back released, the next frame turns the view back to 0 and resets the target's rotation.
		host.Frame("touch 1152 972 stationary");
		Assert.True(camera.stickToTarget);
		Assert.Equal("_CameraTarget_Bumper", camera.target.gameObject.name);
		Assert.Equal(2.2f, camera.transform.position.z, 0.001f);
		host.Frame("");
		Assert.Equal(0f, camera.transform.eulerAngles.y, 0.01f);
		Assert.Equal(Quaternion.identity, camera.target.localRotation);
	}

	[Fact]
	public void RestartBuildsTheSceneAnew()
	{
		Host host = new Host();
		DemoScene first = host.Scene;
		// Restart swaps in a new scene; the old one no longer takes touch input, so its throttle
		// stays 0.
		host.Frame("touch 1536 972 stationary");
		Assert.NotSame(first, host.Scene);
		host.Frame("touch 1728 162 stationary");
		Assert.Equal(1f, host.Scene.Driver.throttleInput);
		Assert.Equal(0f, first.Driver.throttleInput);
	}

	[Fact]
	public void PauseStopsTimeAndTouchUntilContinue()
	{
		Host host = new Host();
		host.Frame("touch 1728 972 stationary");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Window OPTIONS", host.Log);
		// While paused, a touch over the throttle does nothing, but the window's USE X AXIS toggle
		// still takes effect. CONTINUE restores timeScale 1, touch and the throttle, and the
		// window is no longer drawn.
		host.Frame("touch 1728 162 stationary; click USE X AXIS");
		Assert.Equal(0f, host.Scene.Driver.throttleInput);
		Assert.True(host.Scene.Driver.UseXAxis);
		host.Frame("click CONTINUE");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(host.Scene.Touch.EnableTouch);
		host.Frame("touch 1728 162 stationary");
		Assert.Equal(1f, host.Scene.Driver.throttleInput);
		Assert.DoesNotContain("Window OPTIONS", host.Log);
	}

	[Fact]
	public void LabelsShowSpeedRpmGearAndTemplate()
	{
		Host host = new Host();
		host.Frame("speed 36; rpm 1000");
		// A reported rpm of 1000 shows as 2500 engine RPM, so the label shows the car's engine
		// figure, not the raw input.
		Assert.Equal(new[] { "Label Vehicle Speed :36", "Label engine RPM:2500", "Label Current Gear :2",
			"Label Input Template :ThrottleBrakeButton_Steer" }, host.Log.Take(4));
	}
}
