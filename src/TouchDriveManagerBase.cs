/*
 * Keeps the touch items and the driving-option flags, exposing the flags through read-only
 * properties for iTDM, while a subclass fills TouchItems and sets the underscore fields.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Touch items by name, and the driving options that a control template sets.
/// </summary>
public class TouchDriveManagerBase : MonoBehaviour, iTDM
{
	// Each name's value is its index in TouchItems.
	public enum TouchItemName
	{
		SteeringWheel,
		Throttle,
		Brake,
		SteerLeft,
		SteerRight,
		ShiftUp,
		ShiftDown,
		ChangeCamera,
		LookBack,
		Restart,
		Pause
	}
	
	public List<iTouchItem> TouchItems { get; set; }
	
	/// <summary>
	/// Public so a subclass or the inspector can set them; the properties below only read them.
	/// </summary>
	public bool _EnableDrivingOptions = true;
	public bool _EnableAutoThrottle = false;
	public bool _EnableAutoBrake = false;
	public bool _EnableAutoGear = true;
	public bool _EnableTiltSteer = false;
	public bool _EnableButtonSteer = false;
	public bool _EnableTouchWheelSteer = false;
	
	public iTouchItem GetTouchItem(TouchItemName name)
	{
		// The enum value is the list index, so TouchItems must be filled in TouchItemName order
		// first; before that it is null.
		return TouchItems[(int)name];
	}
	
	public bool EnableDrivingOptions { get { return _EnableDrivingOptions; } }
	
	public bool EnableAutoThrottle { get { return _EnableAutoThrottle; } }
	
	public bool EnableAutoBrake { get { return _EnableAutoBrake; } }
	
	public bool EnableAutoGear { get { return _EnableAutoGear; } }
	
	public bool EnableTiltSteer { get { return _EnableTiltSteer; } }
	
	public bool EnableButtonSteer { get { return _EnableButtonSteer; } }
	
	public bool EnableTouchWheelSteer { get { return _EnableTouchWheelSteer; } }
	
	/// <summary>
	/// Nothing in these files sets these three, so they keep false and 0.
	/// </summary>
	public bool UseXAxis { get; set; }
	
	public bool InvertAxis { get; set; }
	
	public float SteeringSensitivity { get; set; }
}
