using UnityEngine;
using Xunit;

// The engine stand-in is one static player: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HudAndViewTests
{
	// HUD buttons at 1920 x 1080: gas pedal from (1286, 594), right arrow from (806, 594), left
	// arrow from (576, 594), camera button from (883, 324).
	[Fact]
	public void HudButtonsAreSizedDimmedPressedAndReleased()
	{
		Host host = new Host();
		CarControllerV1_4 hud = host.Scene.Hud;
		host.Frame("");
		Assert.Equal(216, hud.gasPedal.pixelInset.width);
		Assert.Equal(135, hud.timebutton.pixelInset.height);
		Assert.Equal(0.2f, hud.brakePedal.color.a);

		host.Frame("touch 1350 650 stationary; touch 950 390 began");
		Assert.True(hud.isgasPedal);
		Assert.Equal(0.5f, hud.gasPedal.color.a);
		Assert.True(hud.iscamerabutton);
		Assert.Equal(0.4f, hud.camerabutton.color.a);
		Assert.Equal(1, hud.count);

		host.Frame("touch 1350 650 ended; touch 950 390 stationary");
		Assert.False(hud.isgasPedal);
		Assert.Equal(0.2f, hud.gasPedal.color.a);
		Assert.Equal(1, hud.count);

		// The pressing finger releases its button wherever it lifts, or when cancelled; another
		// finger's lifting does not.
		host.Frame("touch 1350 650 stationary; touch 900 650 stationary");
		host.Frame("touch 1350 650 stationary; touch 100 100 ended");
		Assert.True(hud.isgasPedal);
		Assert.False(hud.isrightArrow);
		host.Frame("touch 1350 650 canceled");
		Assert.False(hud.isgasPedal);
	}

	[Fact]
	public void ArrowsWriteSteer()
	{
		Host host = new Host();
		host.Frame("touch 900 650 stationary");
		Assert.Equal(1f, host.Scene.Hud.steer);
		host.Frame("touch 900 650 ended");
		Assert.Equal(0f, host.Scene.Hud.steer);
		host.Frame("touch 650 650 stationary");
		Assert.Equal(-1f, host.Scene.Hud.steer);
	}

	[Fact]
	public void RearViewFacesAwayFromItsTarget()
	{
		Host host = new Host();
		host.Frame("");
		Assert.Equal(180f, host.Scene.RearView.transform.localEulerAngles.y, 0.01f);
	}
}
