/*
 * Each frame the controller reads touch items from a TouchDriveManager and the device
 * accelerometer. It turns them into throttle, brake and steer values and passes them to the
 * RGK_BasicCar on the same object through ApplyDrive and ApplySteer. Gears change either
 * automatically or through shift items. Other items reload scene 0, swap or turn the camera
 * target, and pause the game. Pausing stops time and disables touch, and OnGUI then draws a window
 * for choosing a control template, changing tilt settings and resuming. The car component must sit
 * on this object, because Update and OnGUI use it directly.
 */
using UnityEngine;

public class TouchDriveDemoCarController : MonoBehaviour
{
	
	public TouchDriveManager TouchDriveManager;
	
	private RGK_BasicCar BasicCar;
	public SmoothCamera CarCamera;
	/// <summary>
	/// Start computes this again, and GUI.Window writes back any position the player drags the
	/// window to.
	/// </summary>
	private Rect PauseWindowRect = new Rect(10, 10, Screen.width - 10, Screen.height - 10);
	
	public GUISkin GuiSkin;
	
	/// <summary>
	/// The tilt settings are also changed from the pause window. The reading is multiplied by half
	/// of steerSensitive, so at 5 a tilt of 0.4 gives 0.4 * 5 / 2 = 1, which is full lock.
	/// </summary>
	public bool UseXAxis = false;
	public bool InvertAxis = false;
	public float steerSensitive = 5.0f;
	
	/// <summary>
	/// These are reset to zero at the top of each Update, so they hold only the current frame's
	/// inputs.
	/// </summary>
	public float throttleInput = 0f;
	public float brakeInput = 0f;
	public float steerInput = 0f;
	
	/// <summary>
	/// The pause item sets this and the CONTINUE button clears it. While it is true, OnGUI draws
	/// the options window.
	/// </summary>
	private bool paused = false;
	
	void Start()
	{
		// With x at 10 and width Screen.width - 10, the window ends at the right screen edge and
		// leaves a 10 pixel strip on the left and top.
		PauseWindowRect = new Rect(10, 10, Screen.width - 10, Screen.height - 10);
		
		// A missing manager is only logged, and Update then skips all driving input.
		if(TouchDriveManager==null)
		{
			Debug.LogError("Touch Drive Manager Not Found!");
		}
		BasicCar = transform.GetComponent<RGK_BasicCar>();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		throttleInput = 0.0f;
		brakeInput = 0.0f;
		steerInput = 0.0f;
		
		if(TouchDriveManager!=null)
		{
			// In manual mode throttle wins over brake when both are held.
			if(TouchDriveManager._EnableAutoThrottle==false)
			{
				if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.Throttle).IsPressed)
				{
					throttleInput = 1f;
					brakeInput = 0f;
				}
				else
				{
					if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.Brake).IsPressed)
					{
						throttleInput = 0;
						brakeInput = 1f;
					}
					else
					{
						// When neither is held, full brake is applied and the car's reversing flag
						// is cleared.
						throttleInput = 0;
						brakeInput = 1;
						BasicCar.IsReversing = false;
					}
				}
			}
			else
			{
				// With auto throttle the car gets full throttle in every frame where brake is not
				// held.
				if(TouchDriveManager.Brake.IsPressed)
				{
					throttleInput = 0f;
					brakeInput = 1f;
				}
				else
				{
					throttleInput = 1f;
					brakeInput = 0f;
				}
			}
			
			if(TouchDriveManager._EnableTiltSteer)
			{
				if(UseXAxis)
				{
					if(InvertAxis == false)
					{
						// The result is clamped to -1..1, so a stronger tilt cannot exceed full
						// lock.
						steerInput = Mathf.Clamp(Input.acceleration.x * steerSensitive / 2, -1,1);
					}
					else
					{
						// Negating the reading swaps left and right for devices held the other
						// way.
						steerInput = Mathf.Clamp((-Input.acceleration.x) * steerSensitive / 2, -1,1);
					}
				}
				else//Use Y Axis
				{
					if(InvertAxis == false)
					{
						steerInput = Mathf.Clamp(Input.acceleration.y * steerSensitive / 2, -1,1);
					}
					else
					{
						steerInput = Mathf.Clamp((-Input.acceleration.y) * steerSensitive / 2, -1,1);
					}
				}
			}
			else
			{
				// Only the wheel templates read an analog steer value from the steering wheel; the
				// others use two buttons, with steer left winning over steer right if both are
				// pressed.
				if(TouchDriveManager.ControlTemplate== TouchDriveManager.eControlTemplate.BrakeWheel_Steer 
					|| TouchDriveManager.ControlTemplate== TouchDriveManager.eControlTemplate.ThrottleWheel_Steer
					|| TouchDriveManager.ControlTemplate== TouchDriveManager.eControlTemplate.ThrottleBrakeWheel_Steer)
				{
					steerInput = TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.SteeringWheel).CurrentFloat; 
				}
				else
				{
					if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.SteerLeft).IsPressed)
					{
						steerInput = -1f;
					}
					else if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.SteerRight).IsPressed)
					{
						steerInput = 1f;
					}
				}
			}
			
			if(TouchDriveManager._EnableAutoGear == true)
			{
				// With auto gear, the car's own ShiftGears runs every frame.
				BasicCar.ShiftGears();
			}
			else //use shift button
			{
				 // Shifting happens in every frame the item reports pressed. EngineGear is kept
				 // within 0..GearRatio.Length - 1. For example, with 5 ratios the top index is 4.
				 // If both shift items are pressed in gear 2, the gear goes up to 3 and then back
				 // down to 2.
				 if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.ShiftUp).IsPressed)
				{
					if(BasicCar.EngineGear < (BasicCar.GearRatio.Length - 1))
					{
						BasicCar.EngineGear++;
					}
				}
				if( TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.ShiftDown).IsPressed)
				{
					if(BasicCar.EngineGear > 0 )
					{
						BasicCar.EngineGear--;
					}
				}
			}
			
			BasicCar.ApplyDrive(throttleInput, brakeInput, false);
			// steerInput in -1..1 scales MaxSteer. For example, a MaxSteer of 30 and an input of
			// 0.5 steer by 15.
			BasicCar.ApplySteer(BasicCar.MaxSteer * steerInput);
			
			if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.Restart).IsPressed)
			{
				// This reloads the first scene in the build list, which restarts the level.
				Application.LoadLevel(0);
				
			}
			
			if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.ChangeCamera).IsPressed)
			{
				
				// Each frame the camera item is held flips the camera between the bumper target
				// and the follow target.
				if(CarCamera.stickToTarget==true)
				{
					CarCamera.stickToTarget = false;
					// Both camera target children must exist under this object, found by those
					// exact names.
					CarCamera.target = transform.FindChild("_CameraTarget");
				}
				else
				{
					CarCamera.stickToTarget = true;
					CarCamera.target = transform.FindChild("_CameraTarget_Bumper");
				}
			}
			if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.LookBack).IsPressed)
			{
				// Holding the look back item turns the camera target around; releasing restores
				// it on the next frame.
				CarCamera.target.localRotation = new Quaternion(0, 180f, 0, 0);
			}
			else
			{
				// This is set in every frame the item is not held, so any other local rotation on
				// the target is overwritten.
				CarCamera.target.localRotation = Quaternion.identity;
			}
		}
		
		// The paused flag makes this fire once. Time scale 0 freezes time-based motion while
		// Update and OnGUI keep running. Disabling touch stops items firing behind the window.
		if(TouchDriveManager.GetTouchItem(TouchDriveManager.TouchItemName.Pause).IsPressed && paused==false)
		{
			Time.timeScale = 0;
			paused = true;
			TouchDriveManager.EnableTouch = false;
		}
		
	}
	
	
	
	
	void OnGUI()
	{
		// The custom skin applies only to the pause window. It is reset to null so the labels
		// below use Unity's default skin.
		GUI.skin = GuiSkin;
		
		if(paused)
		{
			// GUI.Window calls ShowPauseWindow to draw the contents and returns the possibly moved
			// rectangle.
			PauseWindowRect = GUI.Window(666, PauseWindowRect, ShowPauseWindow, "OPTIONS");
		}
		
		GUI.skin = null;
		GUI.Label(new Rect(100,60,200,20), "Vehicle Speed :" + BasicCar.Speed);
		GUI.Label(new Rect(100,80,200,20), "engine RPM:" + BasicCar.Rpm);
		// EngineGear is zero-based, so index 0 is shown as gear 1.
		GUI.Label(new Rect(100,100,200,20), "Current Gear :" + (BasicCar.EngineGear + 1));
		GUI.Label(new Rect(100,120,400,20), "Input Template :" + TouchDriveManager.ControlTemplate);
	}
	
	
	/// <summary>
	/// Every button in the first four rows hands a template to SwitchTemplate, which applies right
	/// away while the game stays paused. Rows group templates by which pedal is automatic.
	/// </summary>
	private void ShowPauseWindow(int windowID) 
	{
				GUILayout.BeginVertical();

				GUILayout.Label("Select A Control Template");

				GUILayout.BeginHorizontal();
				GUILayout.Label("Auto Brake Templates", GUILayout.Width(100));
								if(GUILayout.Button("Throttle\r\nTilt Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleTilt_Steer);
								}
								if(GUILayout.Button("Throttle\r\nButton Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleButton_Steer);
								}
								if(GUILayout.Button("Throttle\r\nTouch Wheel Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleWheel_Steer);
								}
				GUILayout.EndHorizontal();
				
				
				GUILayout.BeginHorizontal();
				GUILayout.Label("Auto Throttle Templates", GUILayout.Width(100));
								if(GUILayout.Button("Brake\r\nTilt Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.BrakeTilt_Steer);
								}
								
								
								if(GUILayout.Button("Brake\r\nButton Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.BrakeButton_Steer);
								}
								if(GUILayout.Button("Brake\r\nTouch Wheel Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.BrakeWheel_Steer);
								}
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				GUILayout.Label("Manual Throttle and Brake Templates", GUILayout.Width(100));
								if(GUILayout.Button("Throttle-Brake\r\nTiltSteer Usage 1", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleBrake1Tilt_Steer);
								}
								if(GUILayout.Button("Throttle-Brake\r\nTiltSteer Usage 2", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleBrake2Tilt_Steer);
								}
								if(GUILayout.Button("Throttle-Brake\r\nButton Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleBrakeButton_Steer);
								}
								if(GUILayout.Button("Throttle-Brake\r\nWheel Steer", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ThrottleBrakeWheel_Steer);
								}
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				GUILayout.Label("For Drag Race", GUILayout.Width(100));
								if(GUILayout.Button("Shifters Only", GUILayout.Width(150), GUILayout.Height(50)))
								{
									TouchDriveManager.SwitchTemplate(TouchDriveManager.eControlTemplate.ShifterOnly);
								}
				GUILayout.Label("Other Control Options", GUILayout.Width(100));
								if(GUILayout.Button("Flip Controls", GUILayout.Width(150), GUILayout.Height(50)))
								{
									// After toggling the flip, the current template is applied
									// again so the layout is rebuilt with the new positions.
									TouchDriveManager.FlipPositions = !TouchDriveManager.FlipPositions;
									TouchDriveManager.SwitchTemplate(TouchDriveManager.ControlTemplate);	
								}
				GUILayout.EndHorizontal();
				
				
				GUILayout.Space(15);
				GUILayout.BeginHorizontal();
				
				GUILayout.Label("Tilt Steer Options", GUILayout.Width(100), GUILayout.Height(50));
				UseXAxis = GUILayout.Toggle(UseXAxis, "USE X AXIS", GUILayout.Width(150));
				InvertAxis = GUILayout.Toggle(InvertAxis,"INVERT AXIS", GUILayout.Width(150));
				GUILayout.Label("Steer Sensitivity", GUILayout.Width(100));
				// The slider limits sensitivity to 1..10. The tilt needed for full lock is 2 /
				// sensitivity, from 2 at 1 down to 0.2 at 10.
				steerSensitive = GUILayout.HorizontalSlider(steerSensitive, 1, 10, GUILayout.Width(150));
								
				GUILayout.EndHorizontal();
				
				// The button is placed with an absolute rect, centred horizontally and 70 pixels
				// above the window bottom. Pressing it restores normal time, clears the paused
				// flag and enables touch again.
				if(GUI.Button(new Rect((PauseWindowRect.width / 2) - 100 ,(PauseWindowRect.height - 70), 200, 50), "CONTINUE"))
				{
					Time.timeScale = 1f;
					paused = false;
					TouchDriveManager.EnableTouch = true;
				}
				GUILayout.EndVertical();
	}
	
	
}
