using UnityEngine;

/// <summary>
/// A basic car on a Rigidbody: the front wheels steer, and the rear wheels are driven through the
/// gear ratios.
/// </summary>
public class RGK_BasicCar : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	
	public float[] GearRatio = { 4.3f, 2.5f, 1.7f, 1.3f, 1.0f };
	public int EngineGear = 0;
	
	public float MaxEngineTorque = 300f;
	public float MaxBrakeTorque = 2000f;
	public float HandbrakeTorque = 10000f;
	public float MaxSteer = 30f;
	
	// ShiftGears moves up above the top RPM and down below the bottom RPM.
	public float MaxEngineRpm = 3000f;
	public float MinEngineRpm = 1000f;
	
	public bool IsReversing = false;
	
	// km/h
	public float Speed
	{
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}
	
	public float Rpm
	{
		get { return (RearLeftWheel.rpm + RearRightWheel.rpm) / 2 * GearRatio[EngineGear]; }
	}
	
	public void ShiftGears()
	{
		if(Rpm > MaxEngineRpm && EngineGear < GearRatio.Length - 1)
		{
			EngineGear++;
		}
		else if(Rpm < MinEngineRpm && EngineGear > 0)
		{
			EngineGear--;
		}
	}
	
	/// <summary>
	/// While reversing the brake drives the car backwards and the throttle brakes it. Whether the
	/// car reverses is decided at standstill, after the torques are set, so it takes effect on the
	/// next call.
	/// </summary>
	public void ApplyDrive(float throttle, float brake, bool handbrake)
	{
		float drive = IsReversing ? -brake : throttle;
		float braking = (IsReversing ? throttle : brake) * MaxBrakeTorque;
		
		RearLeftWheel.motorTorque = RearRightWheel.motorTorque = drive * MaxEngineTorque * GearRatio[EngineGear];
		FrontLeftWheel.brakeTorque = FrontRightWheel.brakeTorque = braking;
		RearLeftWheel.brakeTorque = RearRightWheel.brakeTorque = handbrake ? HandbrakeTorque : braking;
		
		if(Speed < 1)
		{
			IsReversing = brake > throttle;
		}
	}
	
	public void ApplySteer(float angle)
	{
		FrontLeftWheel.steerAngle = FrontRightWheel.steerAngle = angle;
	}
}
