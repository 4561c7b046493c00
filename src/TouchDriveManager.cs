/*
 * Turns touches into each touch item's state and sets which items and driving options a control
 * template uses. Awake wraps each scene texture in a TouchItem and records its viewport x; Start
 * applies the template set in the scene, and SwitchTemplate can change it later, reading flags
 * from the template's name and placing items from the recorded x. Update goes over every item each
 * frame: a touch inside an enabled texture presses it, a touch that begins toggles it, and the
 * steering wheel turns to the touch's angle.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The touch layout: shows the items that the control template uses and reads the touches over
/// them every frame.
/// </summary>
public class TouchDriveManager : TouchDriveManagerBase
{
	public enum eControlTemplate
	{
		ThrottleTilt_Steer,
		ThrottleButton_Steer,
		ThrottleWheel_Steer,
		BrakeTilt_Steer,
		BrakeButton_Steer,
		BrakeWheel_Steer,
		ThrottleBrake1Tilt_Steer,
		ThrottleBrake2Tilt_Steer,
		ThrottleBrakeButton_Steer,
		ThrottleBrakeWheel_Steer,
		ShifterOnly
	}
	
	public eControlTemplate ControlTemplate;
	public bool FlipPositions = false;
	public bool EnableTouch = true;
	
	// One texture per item, in TouchItemName order.
	public GUITexture[] ItemTextures;
	
	// Where the scene put each item, before any flip.
	private float[] sceneX;
	
	public iTouchItem Brake
	{
		get { return GetTouchItem(TouchItemName.Brake); }
	}
	
	void Awake()
	{
		TouchItems = new List<iTouchItem>();
		// The recorded x lets every later switch start from the scene's layout, so repeated flips
		// do not add up.
		sceneX = new float[ItemTextures.Length];
		for(int i = 0; i < ItemTextures.Length; i++)
		{
			TouchItems.Add(new TouchItem(ItemTextures[i]));
			sceneX[i] = ItemTextures[i].transform.position.x;
		}
	}
	
	void Start()
	{
		SwitchTemplate(ControlTemplate);
	}
	
	public void SwitchTemplate(eControlTemplate t)
	{
		ControlTemplate = t;
		string name = t.ToString();
		bool throttle = name.StartsWith("Throttle");
		bool brake = name.Contains("Brake");
		// BrakeTilt_Steer, for example, has no Throttle prefix, so throttle is automatic;
		// ThrottleTilt_Steer has no Brake, so braking is automatic.
		_EnableAutoThrottle = !throttle;
		_EnableAutoBrake = throttle && !brake;
		_EnableTiltSteer = name.Contains("Tilt");
		_EnableButtonSteer = name.Contains("Button");
		_EnableTouchWheelSteer = name.Contains("Wheel");
		_EnableAutoGear = t != eControlTemplate.ShifterOnly;
		
		// Indexed by TouchItemName, so its order must match that enum; the last four items are
		// always shown.
		bool[] shown = { _EnableTouchWheelSteer, throttle, brake, _EnableButtonSteer, _EnableButtonSteer,
			!_EnableAutoGear, !_EnableAutoGear, true, true, true, true };
		for(int i = 0; i < TouchItems.Count; i++)
		{
			GUITexture texture = ((TouchItem)TouchItems[i]).Texture;
			texture.enabled = shown[i];
			
			// Usage 2 puts the brake on the other side of the screen.
			float x = sceneX[i];
			if(i == (int)TouchItemName.Brake && t == eControlTemplate.ThrottleBrake2Tilt_Steer)
			{
				// A brake at scene x 0.75 moves to 0.25; with FlipPositions also set it goes back
				// to 0.75.
				x = 1 - x;
			}
			if(FlipPositions)
			{
				x = 1 - x;
			}
			Vector3 position = texture.transform.position;
			position.x = x;
			texture.transform.position = position;
		}
	}
	
	void Update()
	{
		for(int i = 0; i < TouchItems.Count; i++)
		{
			TouchItem item = (TouchItem)TouchItems[i];
			bool pressed = false;
			if(EnableTouch && item.Texture.enabled)
			{
				foreach(Touch touch in Input.touches)
				{
					if(!item.Texture.HitTest(touch.position))
					{
						continue;
					}
					if(touch.phase == TouchPhase.Began)
					{
						// Only the frame a touch begins flips the toggle, so a held finger toggles
						// once.
						item.IsToggled = !item.IsToggled;
					}
					if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					{
						pressed = true;
						if(i == (int)TouchItemName.SteeringWheel)
						{
							// The touch's angle round the wheel's centre: 0 straight up, right positive.
							Rect rect = item.Texture.GetScreenRect();
							// A touch straight right of the centre gives Atan2(positive, 0) = 90;
							// straight below gives 180, clamped to 90.
							float angle = Mathf.Atan2(touch.position.x - (rect.x + rect.width / 2), touch.position.y - (rect.y + rect.height / 2)) * Mathf.Rad2Deg;
							item.CurrentAngle = Mathf.Clamp(angle, -90, 90);
						}
					}
				}
			}
			item.IsPressed = pressed;
			if(!pressed)
			{
				// A released wheel returns to centre, so CurrentFloat runs from -1 to 1 and is 0
				// when untouched.
				item.CurrentAngle = 0;
			}
			item.CurrentFloat = item.CurrentAngle / 90;
		}
	}
}
