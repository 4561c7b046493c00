/*
 * Builds the demo scene in code: a touch layout of eleven GUITextures, a car with four
 * WheelColliders and two cameras, a bike and a HUD, and links each script to the objects it reads.
 * Every object is made through Child, which parents a new GameObject and sets its local position.
 * Wheel and Texture build on Child by adding a WheelCollider or a centred GUITexture. The scripts'
 * fields are filled in right after each AddComponent, and the constructor builds the car before
 * the camera that follows it and the touch layout before the scripts that read it.
 */
using UnityEngine;

/// <summary>
/// The demo scene, built from the game's classes and wired as the Unity editor's inspector would.
/// </summary>
public class DemoScene
{
	public TouchDriveManager Touch;
	public RGK_BasicCar Car;
	public TouchDriveDemoCarController Driver;
	public SmoothCamera Camera;
	public RearLookAt RearView;
	public MotorControlStart Bike;
	public CarControllerV1_4 Hud;

	// Viewport x, y and size in pixels of each touch item, in TouchItemName order.
	static readonly float[,] items = {
		{ 0.15f, 0.25f, 300 }, { 0.9f, 0.15f, 160 }, { 0.75f, 0.15f, 160 }, { 0.08f, 0.15f, 160 },
		{ 0.22f, 0.15f, 160 }, { 0.9f, 0.45f, 160 }, { 0.9f, 0.33f, 160 }, { 0.6f, 0.9f, 160 },
		{ 0.7f, 0.9f, 160 }, { 0.8f, 0.9f, 160 }, { 0.9f, 0.9f, 160 } };

	public DemoScene()
	{
		Touch = new GameObject("TouchDriveManager").AddComponent<TouchDriveManager>();
		// One texture per row of items; the loop names each by casting its row index to
		// TouchItemName, so the table's rows must stay in that enum's order.
		Touch.ItemTextures = new GUITexture[items.GetLength(0)];
		for (int i = 0; i < items.GetLength(0); i++)
		{
			string name = ((TouchDriveManager.TouchItemName)i).ToString();
			Touch.ItemTextures[i] = Texture(name, Touch.transform, items[i, 0], items[i, 1], items[i, 2]);
		}
		// Throttle and brake buttons with left and right steer buttons; TouchDriveManager reads
		// this field in Start and applies it through SwitchTemplate.
		Touch.ControlTemplate = TouchDriveManager.eControlTemplate.ThrottleBrakeButton_Steer;

		GameObject car = new GameObject("Car");
		car.transform.position = new Vector3(0, 0.5f, 0);
		// The Rigidbody goes on before RGK_BasicCar, whose Speed reads it through GetComponent,
		// and Host sets its velocity every frame.
		car.AddComponent<Rigidbody>();
		Car = car.AddComponent<RGK_BasicCar>();
		// Each wheel sits 0.8 to one side and 1.3 ahead or behind the car's centre, level with it:
		// FrontLeftWheel ends at world (-0.8, 0.5, 1.3) under a car at (0, 0.5, 0).
		Car.FrontLeftWheel = Wheel("FrontLeftWheel", car.transform, -0.8f, 1.3f);
		Car.FrontRightWheel = Wheel("FrontRightWheel", car.transform, 0.8f, 1.3f);
		Car.RearLeftWheel = Wheel("RearLeftWheel", car.transform, -0.8f, -1.3f);
		Car.RearRightWheel = Wheel("RearRightWheel", car.transform, 0.8f, -1.3f);
		// Two empty points: the main camera follows the one a metre above the car, and the rear
		// camera looks at the one 2.2 ahead at 0.6 height.
		Transform follow = Child("_CameraTarget", car.transform, new Vector3(0, 1, 0));
		Transform bumper = Child("_CameraTarget_Bumper", car.transform, new Vector3(0, 0.6f, 2.2f));
		Driver = car.AddComponent<TouchDriveDemoCarController>();
		Driver.TouchDriveManager = Touch;
		Driver.GuiSkin = new GUISkin();
		Camera = new GameObject("Main Camera").AddComponent<SmoothCamera>();
		Camera.target = follow;
		Driver.CarCamera = Camera;
		// The rear camera is a child of the car, so it moves and turns with it.
		RearView = Child("RearCamera", car.transform, new Vector3(0, 1.2f, 0.5f)).gameObject.AddComponent<RearLookAt>();
		RearView.target = bumper;

		GameObject bike = new GameObject("Bike");
		bike.transform.position = new Vector3(5, 0.5f, 0);
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<AudioSource>();
		Bike = bike.AddComponent<MotorControlStart>();
		Bike.TouchDriveManager = Touch;
		Bike.wheelDrive = JWheelDrive2.Back;
		Bike.showNormalGizmos = true;
		Bike.axleFront = Child("AxleFront", bike.transform, new Vector3(0, 0, 0.7f));
		// Each wheel is parented to its axle at zero offset, so it sits where the axle is.
		Bike.wheelFront = Child("WheelFront", Bike.axleFront, Vector3.zero);
		Bike.axlelBack = Child("AxleBack", bike.transform, new Vector3(0, 0, -0.7f));
		Bike.wheelBack = Child("WheelBack", Bike.axlelBack, Vector3.zero);
		Bike.bikeSteer = Child("Handlebar", bike.transform, new Vector3(0, 0.6f, 0.5f));
		Bike.brakeLights = new Light[] { Child("BrakeLight", bike.transform, new Vector3(0, 0.5f, -0.9f)).gameObject.AddComponent<Light>() };
		Bike.brakeParticle = new GameObject("TyreSmoke");
		// ParticleEmitter emits by default, so the tyre smoke is switched off here.
		Bike.brakeParticle.AddComponent<ParticleEmitter>().emit = false;
		Bike.brakeSound = new AudioClip();
		Bike.switchGear = Child("GearSwitch", bike.transform, Vector3.zero).gameObject.AddComponent<AudioSource>();
		MotorGUI tachometer = bike.AddComponent<MotorGUI>();
		tachometer.tachoMeter = new Texture2D();
		tachometer.tachoMeter.name = "Tachometer";
		tachometer.arrow = new Texture2D();
		tachometer.arrow.name = "Needle";
		tachometer.GUISkin = new GUISkin();

		// The HUD's buttons get their size from CarControllerV1_4.Awake.
		Hud = new GameObject("HUD").AddComponent<CarControllerV1_4>();
		Hud.leftArrow = Texture("LeftArrow", Hud.transform, 0.3f, 0.55f, 0);
		Hud.rightArrow = Texture("RightArrow", Hud.transform, 0.42f, 0.55f, 0);
		Hud.brakePedal = Texture("BrakePedal", Hud.transform, 0.55f, 0.55f, 0);
		Hud.gasPedal = Texture("GasPedal", Hud.transform, 0.67f, 0.55f, 0);
		Hud.resetvehicle = Texture("ResetVehicle", Hud.transform, 0.3f, 0.3f, 0);
		Hud.exitgame = Texture("ExitGame", Hud.transform, 0.38f, 0.3f, 0);
		Hud.camerabutton = Texture("CameraButton", Hud.transform, 0.46f, 0.3f, 0);
		Hud.timebutton = Texture("TimeButton", Hud.transform, 0.54f, 0.3f, 0);
	}

	static Transform Child(string name, Transform parent, Vector3 localPosition)
	{
		Transform t = new GameObject(name).transform;
		// Setting the parent first keeps the new object's world origin, then the local position
		// overwrites that, so the position given is relative to the parent.
		t.parent = parent;
		t.localPosition = localPosition;
		return t;
	}

	static WheelCollider Wheel(string name, Transform car, float x, float z)
	{
		return Child(name, car, new Vector3(x, 0, z)).gameObject.AddComponent<WheelCollider>();
	}

	// A GUITexture at a viewport position, its inset centred on it.
	static GUITexture Texture(string name, Transform parent, float x, float y, float size)
	{
		GUITexture texture = Child(name, parent, new Vector3(x, y, 0)).gameObject.AddComponent<GUITexture>();
		// The inset runs from -size/2 to +size/2: size 160 gives (-80, -80, 160, 160), so
		// GetScreenRect centres a 160-pixel square on the viewport point.
		texture.pixelInset = new Rect(-size / 2, -size / 2, size, size);
		return texture;
	}
}
