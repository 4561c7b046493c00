/*
 * Checks the touch layer of the car scene: where each template puts its items, which touches press
 * them, how the pause window changes the template or mirrors the layout, and that pausing turns
 * touch off.
 */
using UnityEngine;
using Xunit;

// Touch items at 1920 x 1080: wheel centre (288, 270), throttle (1728, 162), brake (1440, 162),
// steer right (422, 162), shift up (1728, 486), camera (1152, 972), look back (1344, 972),
// restart (1536, 972), pause (1728, 972).
public class TouchLayoutTests
{
	[Fact]
	public void TouchOverTheThrottleDrivesTheCar()
	{
		Host host = new Host();
		host.Frame("touch 1728 162 stationary");
		Assert.True(host.Scene.Touch.GetTouchItem(TouchDriveManagerBase.TouchItemName.Throttle).IsPressed);
		Assert.Equal(1f, host.Scene.Driver.throttleInput);
		Assert.True(host.Scene.Car.RearLeftWheel.motorTorque > 0);
		host.Frame("touch 1728 162 ended");
		// An ended touch releases the throttle item it pressed.
		Assert.False(host.Scene.Touch.TouchItems[1].IsPressed);
	}

	[Fact]
	public void WheelTemplateFromThePauseWindowSteersByDrag()
	{
		Host host = new Host();
		host.Frame("touch 1728 972 stationary");
		host.Frame("click Throttle-Brake Wheel Steer");
		host.Frame("click CONTINUE");
		// This touch lies 100 px from the wheel centre (288, 270) on both axes, giving 45 degrees.
		// That is half of 90, so the wheel steers half of the 30 degrees the steer-right button
		// gives, 15. Later, (150, 270), on the centre's row to the left, gives -90 and a
		// CurrentFloat of -1.
		host.Frame("touch 388 370 began");
		iTouchItem wheel = host.Scene.Touch.TouchItems[0];
		Assert.Equal(45f, wheel.CurrentAngle, 0.01f);
		Assert.Equal(15f, host.Scene.Car.FrontRightWheel.steerAngle, 0.01f);
		host.Frame("touch 150 270 moved");
		Assert.Equal(-90f, wheel.CurrentAngle, 0.01f);
		Assert.Equal(-1f, wheel.CurrentFloat, 0.01f);
		// With no finger down, the wheel returns its value to 0.
		host.Frame("");
		Assert.Equal(0f, wheel.CurrentFloat);
	}

	[Fact]
	public void TemplatesShowOnlyTheItemsTheyUse()
	{
		Host host = new Host();
		// A touch on the wheel centre presses nothing in the default template, which leaves the
		// wheel texture hidden.
		host.Frame("touch 288 270 stationary");
		TouchDriveManager touch = host.Scene.Touch;
		Assert.False(touch.ItemTextures[0].enabled);
		Assert.False(touch.TouchItems[0].IsPressed);
		Assert.True(touch.ItemTextures[3].enabled);
		Assert.False(touch.ItemTextures[5].enabled);

		// SwitchTemplate applies at once, without a frame: ShifterOnly turns on auto throttle,
		// turns off auto gear, shows textures 5 and 10 and hides 0, 1 and 3.
		touch.SwitchTemplate(TouchDriveManager.eControlTemplate.ShifterOnly);
		Assert.True(touch._EnableAutoThrottle);
		Assert.False(touch._EnableAutoGear);
		Assert.True(touch.ItemTextures[5].enabled);
		Assert.False(touch.ItemTextures[1].enabled || touch.ItemTextures[3].enabled || touch.ItemTextures[0].enabled);
		Assert.True(touch.ItemTextures[10].enabled);

		touch.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleBrake2Tilt_Steer);
		Assert.Equal(0.25f, touch.ItemTextures[2].transform.position.x, 0.001f);
		Assert.True(touch._EnableTiltSteer);
	}

	[Fact]
	public void FlipControlsMirrorsTheItems()
	{
		Host host = new Host();
		host.Frame("touch 1728 972 stationary");
		host.Frame("click Flip Controls");
		host.Frame("click CONTINUE");
		Assert.True(host.Scene.Touch.FlipPositions);
		// Flipping mirrors x: the throttle at 0.9 of the width (1728 of 1920) moves to 0.1, so a
		// touch at 192 now drives.
		Assert.Equal(0.1f, host.Scene.Touch.ItemTextures[1].transform.position.x, 0.001f);
		host.Frame("touch 192 162 stationary");
		Assert.Equal(1f, host.Scene.Driver.throttleInput);
	}

	[Fact]
	public void WithTouchOffNothingIsPressed()
	{
		Host host = new Host();
		// The first tap toggles pause. With touch then off, the throttle finger presses nothing,
		// and a second tap on pause leaves the item toggled.
		host.Frame("touch 1728 972 began");
		Assert.True(host.Scene.Touch.TouchItems[10].IsToggled);
		host.Frame("touch 1728 162 stationary; touch 1728 972 began");
		Assert.False(host.Scene.Touch.EnableTouch);
		Assert.DoesNotContain(host.Scene.Touch.TouchItems, item => item.IsPressed);
		Assert.True(host.Scene.Touch.TouchItems[10].IsToggled);
	}
}
