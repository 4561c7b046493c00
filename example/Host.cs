using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the host's part as a Unity player would: holds the demo scene, feeds each frame's input
/// (touches, keys, tilt, the GUI button clicked, and the wheel rpm and body speed that the physics
/// would give), runs the frame and loads the level anew when a script asks for it.
/// </summary>
public class Host
{
	public DemoScene Scene;
	float wheelRpm, bodySpeed;

	public Host()
	{
		Time.time = 0;
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		PlayerLoop.LoadLevel();
		Scene = new DemoScene();
	}

	public List<string> Log { get { return PlayerLoop.log; } }

	// The editor's pass, while not playing.
	public void DrawGizmos()
	{
		PlayerLoop.EditorPass();
	}

	// A line such as "touch 1700 120 stationary; key page up; tilt 0.3 0 0; click CONTINUE; rpm 400; speed 20".
	// Touches, keys and the click last one frame; tilt, rpm and speed (km/h) last until changed.
	// The n-th touch of a line is finger n.
	public void Frame(string line)
	{
		Input.touchList.Clear();
		Input.keysDown.Clear();
		GUI.clicked = null;
		foreach (string command in line.Split(';'))
		{
			string[] w = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
			{
				continue;
			}
			string rest = string.Join(" ", w, 1, w.Length - 1);
			switch (w[0])
			{
				case "touch":
					Touch touch = new Touch();
					touch.position = new Vector2(Number(w[1]), Number(w[2]));
					touch.phase = Enum.Parse<TouchPhase>(w[3], true);
					touch.fingerId = Input.touchList.Count;
					Input.touchList.Add(touch);
					break;
				case "key": Input.keysDown.Add(rest); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
				case "click": GUI.clicked = rest; break;
				case "rpm": wheelRpm = Number(w[1]); break;
				case "speed": bodySpeed = Number(w[1]); break;
				default: throw new FormatException("unknown input: " + w[0]);
			}
		}
		foreach (Component c in PlayerLoop.components)
		{
			if (c is WheelCollider)
			{
				((WheelCollider)c).rpm = wheelRpm;
			}
			if (c is Rigidbody)
			{
				((Rigidbody)c).velocity = new Vector3(0, 0, bodySpeed / 3.6f);
			}
		}
		PlayerLoop.Frame();
		if (Application.levelToLoad == 0)
		{
			PlayerLoop.LoadLevel();
			Scene = new DemoScene();
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	static string N(float f)
	{
		return PlayerLoop.Number(f);
	}

	// One short line an object, with the values that the scripts change.
	public string Report()
	{
		RGK_BasicCar car = Scene.Car;
		TouchDriveDemoCarController driver = Scene.Driver;
		MotorControlStart bike = Scene.Bike;
		CarControllerV1_4 hud = Scene.Hud;
		List<string> lines = new List<string>();
		lines.Add("car: throttle " + N(driver.throttleInput) + " brake " + N(driver.brakeInput) + " steer " + N(driver.steerInput)
			+ ", gear " + car.EngineGear + " speed " + N(car.Speed) + " rpm " + N(car.Rpm) + " reversing " + car.IsReversing
			+ ", rear torque " + N(car.RearLeftWheel.motorTorque) + " brake torque " + N(car.FrontLeftWheel.brakeTorque) + "/" + N(car.RearLeftWheel.brakeTorque)
			+ " front steer " + N(car.FrontLeftWheel.steerAngle));
		string wheels = "";
		string smoke = "";
		foreach (Transform child in bike.transform.children)
		{
			WheelCollider col = child.GetComponent<WheelCollider>();
			if (col != null)
			{
				wheels += " [torque " + N(col.motorTorque) + " brake " + N(col.brakeTorque) + " steer " + N(col.steerAngle) + "]";
			}
			if (child.gameObject.name == "WheelParticle")
			{
				smoke += child.GetComponent<ParticleEmitter>().emit ? " on" : " off";
			}
		}
		lines.Add("bike: gear " + bike.currentGear + " motorRPM " + N(bike.motorRPM) + " speed " + N(bike.speed)
			+ ", wheels front/back" + wheels + ", lean " + N(bike.transform.eulerAngles.z)
			+ " brake light " + N(bike.brakeLights[0].intensity) + " smoke" + (smoke == "" ? " none" : smoke));
		lines.Add("hud: gas " + Button(hud.isgasPedal, hud.gasPedal) + " brake " + Button(hud.isbrakePedal, hud.brakePedal)
			+ " left " + Button(hud.isleft, hud.leftArrow) + " right " + Button(hud.isrightArrow, hud.rightArrow)
			+ " reset " + Button(hud.isresetvehicle, hud.resetvehicle) + " exit " + Button(hud.isexitgame, hud.exitgame)
			+ " camera " + Button(hud.iscamerabutton, hud.camerabutton) + " time " + Button(hud.istimebutton, hud.timebutton)
			+ ", steer " + N(hud.steer) + " count " + hud.count);
		string pressed = "";
		for (int i = 0; i < Scene.Touch.TouchItems.Count; i++)
		{
			if (Scene.Touch.TouchItems[i].IsPressed)
			{
				pressed += " " + (TouchDriveManager.TouchItemName)i;
			}
		}
		lines.Add("touch: " + Scene.Touch.ControlTemplate + (Scene.Touch.FlipPositions ? " flipped" : "")
			+ (Scene.Touch.EnableTouch ? "" : " off") + ", pressed" + (pressed == "" ? " none" : pressed)
			+ ", wheel " + N(Scene.Touch.TouchItems[0].CurrentAngle));
		lines.Add("camera: target " + Scene.Camera.target.gameObject.name + " at " + Scene.Camera.transform.position
			+ " facing " + Scene.Camera.transform.eulerAngles);
		lines.Add("rear camera: facing " + Scene.RearView.transform.localEulerAngles);
		foreach (string entry in Log)
		{
			lines.Add("  " + entry);
		}
		return string.Join(Environment.NewLine, lines);
	}

	static string Button(bool pressed, GUITexture texture)
	{
		return (pressed ? "on " : "off ") + N(texture.color.a);
	}
}
