/*
 * Declares what a touch drive manager exposes: its list of touch items, read-only switches for
 * driving aids and steering modes, and settable tilt options.
 */
using UnityEngine;
using System.Collections.Generic;

interface iTDM
{
	//Touch Item Declaration
	List<iTouchItem> TouchItems { get; set; }
	
	bool EnableDrivingOptions { get; }
	
	bool EnableAutoThrottle { get; }
	
	bool EnableAutoBrake { get; }
	
	bool EnableAutoGear { get; }
	
	bool EnableTiltSteer { get; }
	
	bool EnableButtonSteer { get; }
	
	bool EnableTouchWheelSteer { get; }
	
	bool UseXAxis { get; set; }
	
	bool InvertAxis { get; set; }
	
	//only for typical steers
	float SteeringSensitivity { get; set; }
}
