/*
 * Drives a two-wheeled vehicle with Unity WheelColliders. Start builds one collider per wheel
 * through SetWheelParams and applies suspension, mass and friction settings. Update turns the
 * touch layout's steering wheel, throttle and brake into steerP, accelP and brakeP, and handles
 * page-key gear changes. FixedUpdate reads those values only while active, runs automatic
 * shifting, then for each wheel sets brake torque, spins and places the visual wheel and drives
 * smoke. It then averages driven-wheel rpm into motorRPM, looks up torque in the efficiency table
 * and applies motor torque, steering and engine pitch; MotorGUI reads currentGear and motorRPM.
 */
using UnityEngine;

/// <summary>
/// Bike controller: builds two WheelColliders at runtime, drives the wheels that wheelDrive names
/// through a geared motor with optional automatic shifting, and syncs wheel meshes, lean, brake lights, tyre smoke
/// and engine pitch.
/// </summary>
public class MotorControlStart : MonoBehaviour
{
    // Motor parameters

    public float suspensionDistance = 0.2f;                 // Wheel suspension distance. 

    public float springs = 1000;                    // Suspension spring force. Allows the wheel to push the bike up against gravity.

    public float dampers = 2f;                     // Suspension damping force. Stops the suspension from bouncing too much.

    public bool AutomaticWheelRadius = true;

    public float wheelRadius = .25f;            // Only use if not using automatic wheel radius;

    public float torque = 100.0f;                // Wheel torque

    /// <summary>
    /// Used as a braked wheel's brakeTorque in FixedUpdate; coasting and throttle use fixed values
    /// of 200 and 1 instead.
    /// </summary>
    public float brakeTorque = 2000.0f;         // Negative wheel torque

    public float wheelWeight = 3;                 // Higher values make the bike more unstable

    public Vector3 shiftCentre = new Vector3(0, -0.25f, 0);

    public TouchDriveManager TouchDriveManager;

    /// <summary>
    /// accelP is the pedal: between 0 and 1.01 while throttle is held, 0 when it is released, and
    /// -1 for reverse when brake is held without throttle. It starts at 1 and changes only when a
    /// TouchDriveManager is assigned.
    /// </summary>
    float accelP = 1f;
    float steerP;
    bool brakeP;
    public float maxSteerAngle = 30.0f;

    public float maxTurn = 1.0f;

    public float shiftDownRPM = 1500;

    public float shiftUpRPM = 2500;

    public float idleRPM = 500;

    public float stiffness = .1f;

    public float swyStiffness = .1f;

    /// <summary>
    /// Index 0 is reverse, with a negative ratio, and 1 to 5 are forward gears. currentGear starts
    /// at 1; ShiftUp stops at the last index and ShiftDown at 0.
    /// </summary>
    public float[] gears = { -10, 9, 6, 4.5f, 3, 2.5f };

    public bool automatic = true;

    public bool showNormalGizmos = false;
    public GameObject checkForActive;
    public Transform wheelFront;

    public Transform wheelBack;
    public Transform axleFront;

    public Transform axlelBack;

    public Transform bikeSteer;
    private GameObject[] particles = new GameObject[4];

    public Light[] brakeLights;

    public AudioClip brakeSound;
    public GameObject brakeParticle;
    public AudioSource switchGear;

    public JWheelDrive2 wheelDrive; // What wheels will be driven by motor
    // Class containing information about wheels
    class WheelData
    {
        public Transform transform;        // Transform of the wheel
        public GameObject go;
        public WheelCollider col;        // WheelColider of the wheel
        public Transform axle;
        public Vector3 startPos;
        public float rotation;        // Wheel rotation angle
        public float maxSteer;          // Wheel max steer angle
        public bool motor;            // Driven by motor?
        public float curY;
    }
    WheelData[] wheels;
    float shiftDelay = 0f;
    /// <summary>
    /// wheel and axle must both be non-null, but only a null wheel produces the named exception.
    /// The curY argument is replaced by the axle's local y.
    /// </summary>
    WheelData SetWheelParams(Transform wheel, Transform axle, float maxSteer, bool motor, float curY)
    {
        if (wheel == null)
        {
            throw new System.Exception("wheel not connected to script!");
        }

        WheelData dat = new WheelData();
        GameObject wheelColliderGo = new GameObject("WheelCollider");

        wheelColliderGo.transform.parent = transform;

        wheelColliderGo.transform.position = wheel.position;
        wheelColliderGo.transform.eulerAngles = transform.eulerAngles;
        curY = axle.localPosition.y;
        // A temporary WheelCollider on the wheel mesh object supplies the radius copied below. It
        // is then destroyed, so only the collider on the new child object remains.
        wheel.gameObject.AddComponent<WheelCollider>();
        WheelCollider wheelCollider = wheelColliderGo.AddComponent<WheelCollider>();
        wheelCollider.transform.localScale = wheel.transform.localScale;
        wheelCollider.radius = wheel.transform.GetComponent<WheelCollider>().radius;
        Destroy(wheel.transform.GetComponent<WheelCollider>());
        wheelCollider.motorTorque = 0;

        dat.transform = wheel;
        dat.axle = axle;
        dat.curY = curY;
        dat.go = wheelColliderGo;
        dat.col = wheelCollider;
        dat.startPos = axle.transform.localPosition;
        dat.maxSteer = maxSteer;
        dat.motor = motor;
        return dat;
    }

    /// <summary>
    /// Holds 22 entries spaced efficiencyTableStep apart, covering 0 to 5500 RPM. FixedUpdate
    /// scales torque by the entry for the current motorRPM, which peaks at 1.0 between 1750 and
    /// 2249 RPM.
    /// </summary>
    float[] efficiencyTable = {
    0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 1.0f, 1.0f, 0.95f, 0.8f, 0.7f, 0.6f, 0.5f, 0.45f, 0.4f, 0.36f, 0.33f, 0.3f, 0.2f, 0.1f, 0.05f
  };

    float efficiencyTableStep = 250;
    [HideInInspector]
    public float motorRPM;

    [HideInInspector]
    public int currentGear = 1;
    [HideInInspector]
    public float speed;
    [HideInInspector]
    public float steer2;
    [HideInInspector]
    public bool groundHit;

    float wantedRPM;
    void Start()
    {
        wheels = new WheelData[2];

        bool frontMotor = (wheelDrive == JWheelDrive2.Front) || (wheelDrive == JWheelDrive2.All);
        bool backMotor = (wheelDrive == JWheelDrive2.Back) || (wheelDrive == JWheelDrive2.All);


        // Index 0 is always the front wheel: it steers and is driven for Front or All. Index 1 is
        // the rear wheel, driven for Back or All.
        wheels[0] = SetWheelParams(wheelFront, axleFront, maxSteerAngle, frontMotor, axleFront.localPosition.y);
        wheels[1] = SetWheelParams(wheelBack, axlelBack, 0f, backMotor, axlelBack.localPosition.y);

        foreach (WheelData dat in wheels)
        {
            WheelCollider wc = dat.col;

            wc.suspensionDistance = suspensionDistance;

            JointSpring js = wc.suspensionSpring;
            js.spring = springs;
            js.damper = dampers;
            wc.suspensionSpring = js;

            // With AutomaticWheelRadius on, the radius copied in SetWheelParams is kept.
            if (!AutomaticWheelRadius)
            {
                wc.radius = wheelRadius;
            }

            wc.mass = wheelWeight;

            WheelFrictionCurve fc = wc.forwardFriction;
            fc.asymptoteValue = 5000.0f;
            fc.extremumSlip = 2;
            fc.asymptoteSlip = 20.0f;
            fc.stiffness = stiffness;
            wc.forwardFriction = fc;

            fc = wc.sidewaysFriction;
            fc.asymptoteValue = 7500.0f;
            fc.asymptoteSlip = 2f;
            fc.stiffness = swyStiffness;
            wc.sidewaysFriction = fc;
        }

        audioSource = GetComponent<AudioSource>();

        if (audioSource == null)
        {
            Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");
        }
    }

    float curRotation;

    void Update()
    {
        if (Input.GetKeyDown("page up"))
        {
            ShiftUp();
        }
        if (Input.GetKeyDown("page down"))
        {
            ShiftDown();
        }

        // Without a TouchDriveManager, steerP, accelP and brakeP keep their last values and only
        // the page keys act.
        if (this.TouchDriveManager != null)
        {
            steerP = this.TouchDriveManager.GetTouchItem(TouchDriveManagerBase.TouchItemName.SteeringWheel).CurrentFloat;
            if (this.TouchDriveManager.GetTouchItem(TouchDriveManagerBase.TouchItemName.Throttle).IsPressed)
            {
                // Clamping happens before the addition, so holding throttle leaves accelP between
                // 1 and 1.01; from 0 it climbs in 0.01 steps and reaches 1 after 100 frames.
                if (accelP > 1f)
                {
                    accelP = 1f;
                }
                accelP += .01f;
            }
            else
            {
                accelP = 0f;
            }

            if (this.TouchDriveManager.GetTouchItem(TouchDriveManagerBase.TouchItemName.Brake).IsPressed)
            {
                // Throttle is handled first, so brake alone finds accelP at 0 and sets it to -1,
                // which FixedUpdate treats as reverse; brake with throttle held sets brakeP
                // instead.
                if (accelP > 0)
                {
                    brakeP = true;
                }
                if (accelP <= 0)
                {
                    brakeP = false;
                    accelP = -1;
                }
            }
            else
            {
                brakeP = false;
            }
        }
    }

    public void ShiftUp()
    {
        // ShiftUp and ShiftDown share shiftDelay: an upshift blocks any shift for 1 second, a
        // downshift for 0.1 second.
        float t = Time.timeSinceLevelLoad;
        if (t < shiftDelay)
        {
            return;
        }
        if (currentGear < gears.Length - 1)
        {
            if (!switchGear.isPlaying)
            {
                switchGear.audio.Play();
            }
            currentGear++;
            shiftDelay = t + 1f;
        }
    }

    public void ShiftDown()
    {
        float t = Time.timeSinceLevelLoad;
        if (t < shiftDelay)
        {
            return;
        }
        if (currentGear > 0)
        {
            if (!switchGear.isPlaying)
            {
                switchGear.audio.Play();
            }
            currentGear--;
            shiftDelay = t + .1f;
        }
    }

    void FixedUpdate()
    {
        float dt = Time.fixedDeltaTime;
        float steer = 0f;
        float pedal = 0f;
        // isBraking starts true, so while inactive the brake lights stay on, no motor torque is
        // blended in, the rear wheel is braked and steering eases back to zero.
        bool isBraking = true;
        // Rigidbody speed in metres per second times 3.6 gives km/h, and every speed threshold
        // below uses this value.
        speed = rigidbody.velocity.magnitude * 3.6f;
        if (active)
        {
            // Only in this branch do the pedal, the brake flag and the steer follow the touch layout.
            if (checkForActive == null || checkForActive.active)
            {
                steer = steerP;
                pedal = accelP;
                isBraking = brakeP;
            }
        }
        foreach (Light light in brakeLights)
        {
            if (isBraking || pedal < 0f || speed < 1f)
            {
                light.intensity = Mathf.Lerp(light.intensity, 8, .1f);
            }
            else
            {
                light.intensity = Mathf.Lerp(light.intensity, 0, .1f);
            }
        }
        steer2 = Mathf.LerpAngle(steer2, steer * maxSteerAngle, Time.deltaTime * 10f);
        if (bikeSteer)
        {
            bikeSteer.localEulerAngles = new Vector3(-26.5f, wheels[0].col.steerAngle, 0);
        }
        Vector3 angle = transform.eulerAngles;
        // Lean grows with speed up to 100 km/h. At 50 km/h, with steer2 of 30 and maxTurn of 1,
        // the roll target is -15 degrees, approached 10% per step.
        angle.z = Mathf.LerpAngle(angle.z, -steer2 * maxTurn * Mathf.Clamp(speed / 100, 0, 1), .1f);
        transform.eulerAngles = angle;
        // Reverse at standstill is handled first: in gear 1 with a negative pedal below 1 km/h it
        // drops to gear 0, and in gear 0 with a positive pedal below 5 km/h it returns to 1.
        // Otherwise it shifts up above shiftUpRPM under throttle without braking, and down below
        // shiftDownRPM, but never automatically from gear 1 to 0.
        if (automatic && currentGear == 1 && pedal < 0f)
        {
            if (speed < 1f)
            {
                ShiftDown();
            }
        }
        else
        {
            if (automatic && currentGear == 0 && pedal > 0f)
            {
                if (speed < 5f)
                {
                    ShiftUp();
                }
            }
            else
            {
                if ((automatic) && (motorRPM > shiftUpRPM) && (pedal > 0) && !isBraking)
                {
                    ShiftUp();
                }
                else
                {
                    if ((automatic) && (motorRPM < shiftDownRPM) && (currentGear > 1))
                    {
                        ShiftDown();
                    }
                }
            }
        }
        if (currentGear == 0)
        {
            shiftCentre.z = -(pedal / 5);
            // With the default ratio, gears[0] * -10 is 100, so below 100 km/h in reverse the
            // pedal is negated and -1 becomes 1.
            if (speed < gears[0] * -10)
            {
                pedal = -pedal;
            }
        }
        else
        {
            // Under throttle the centre of mass moves back, and less so in higher gears: pedal 1
            // in gear 2 gives a z of about -0.167.
            shiftCentre.z = -((pedal / currentGear) / 3);
        }
        // Each step moves wantedRPM 10% of the way to 5500 times the pedal: starting from 0 at
        // full pedal it reads 550, then 1045.
        wantedRPM = 5500 * pedal * .1f + wantedRPM * .9f;
        float rpm = 0;
        int motorizedWheels = 0;
        bool floorContact = false;
        int lastParticleUsed = 0;
        foreach (WheelData wheel in wheels)
        {
            WheelCollider col = wheel.col;
            // Synchronize wheel transforms with wheel colliders.
            if (wheel.motor)
            {
                // In gear 1 while braking, a driven wheel adds pedal times idleRPM instead of its
                // real rpm, and a positive result makes the centre of mass ping-pong.
                if (isBraking && currentGear == 1)
                {
                    rpm += pedal * idleRPM;
                    if (rpm > 1f)
                    {
                        shiftCentre.z = Mathf.PingPong(Time.time * (pedal * 10), 1) - .5f;
                    }
                    else
                    {
                        shiftCentre.z = 0f;
                    }
                }
                else
                {
                    rpm += col.rpm;
                }
                motorizedWheels++;
            }
            // Coasting keeps 200 brake torque and throttle keeps 1. brakeForce drifts toward 3
            // between 1 and 20 km/h, toward 1 above that and toward 0 below, and curRotation
            // stores the wheel angle.
            if (!isBraking && pedal >= 0)
            {
                if (pedal == 0f)
                {
                    col.brakeTorque = 200;
                }
                else
                {
                    col.brakeTorque = 1;
                }
                if (speed > 1f)
                {
                    if (speed > 20f)
                    {
                        brakeForce = Mathf.Lerp(brakeForce, 1, .01f);
                    }
                    else
                    {
                        brakeForce = Mathf.Lerp(brakeForce, 3, .01f);
                    }
                }
                else
                {
                    brakeForce = Mathf.Lerp(brakeForce, 0, .01f);
                }
                curRotation = wheel.rotation;
            }
            else
            {
                // Reverse brakes every wheel, while braking brakes only the rear wheel. Both zero
                // wantedRPM so the second loop cuts motor torque, and the angle is reset to
                // curRotation before this step's spin is added.
                if (pedal < 0 || (isBraking && wheel == wheels[1]))
                {
                    if (isBraking && pedal > 0)
                    {
                        brakeForce = Mathf.Lerp(brakeForce, 10, pedal * Time.deltaTime);
                    }
                    else
                    {
                        brakeForce = Mathf.Lerp(brakeForce, 5, .2f * Time.deltaTime);
                    }
                    wantedRPM = 0;
                    col.brakeTorque = brakeTorque;
                    wheel.rotation = curRotation;
                }
            }
            // Collider rpm is turned into degrees for this step and wrapped to 0-360: at 60 rpm
            // and a 0.02 s step the wheel turns 7.2 degrees.
            wheel.rotation = Mathf.Repeat(wheel.rotation + dt * col.rpm * 360.0f / 60.0f, 360.0f);
            wheel.transform.localRotation = Quaternion.Euler(wheel.rotation, 0f, 0f);
            Vector3 wheelPosition = wheel.axle.localPosition;
            // Position wheel transforms
            WheelHit hit;
            if (col.GetGroundHit(out hit))
            {
                if (brakeParticle)
                {
                    // lastParticleUsed equals the wheel's index, so each wheel lazily gets its own
                    // particle object with an AudioSource holding brakeSound.
                    if (particles[lastParticleUsed] == null)
                    {
                        particles[lastParticleUsed] = Instantiate(brakeParticle, wheel.transform.position, Quaternion.identity) as GameObject;
                        particles[lastParticleUsed].name = "WheelParticle";
                        particles[lastParticleUsed].transform.parent = transform;
                        particles[lastParticleUsed].AddComponent<AudioSource>().clip = brakeSound;
                    }
                    ParticleEmitter em = particles[lastParticleUsed].GetComponent<ParticleEmitter>();
                    if ((isBraking || brakeForce > 3f || pedal < 0) && (speed > 10) && (currentGear > 0))
                    {
                        // The front wheel smokes only in reverse; the rear wheel also smokes when
                        // braking or when brakeForce is above 3.
                        if ((pedal < 0f) || ((isBraking || brakeForce > 3f) && wheel == wheels[1]))
                        {
                            if (!particles[lastParticleUsed].audio.isPlaying)
                            {
                                particles[lastParticleUsed].audio.Play();
                            }
                            em.emit = true;
                            particles[lastParticleUsed].audio.volume = Mathf.Clamp(speed / 25, 0, 1);
                        }
                    }
                    else
                    {
                        em.emit = false;
                        particles[lastParticleUsed].audio.volume = Mathf.Lerp(particles[lastParticleUsed].audio.volume, 0, .1f);
                    }
                }
                // Offsets the visual axle by the height of the wheel centre above the contact
                // point minus the radius, so the mesh follows the ground. The clamp keeps it no
                // higher than its rest height curY.
                wheelPosition.y -= Vector3.Dot((wheel.transform.position - hit.point), Vector3.up / transform.lossyScale.x) - col.radius;
                // Limit wheel position
                wheelPosition.y = Mathf.Clamp(wheelPosition.y, -10f, wheel.curY);
                floorContact = floorContact || (wheel.motor);
                // Rewritten for each wheel, so after the loop it reflects the rear wheel.
                groundHit = true;
            }
            else
            {
                // Tell particle emitter to stop emitting particles
                groundHit = false;
                if (particles[lastParticleUsed] != null)
                {
                    ParticleEmitter emitter = particles[lastParticleUsed].GetComponent<ParticleEmitter>();
                    emitter.emit = false;
                }
                // An airborne wheel hangs one full suspensionDistance below its start position.
                wheelPosition.y = wheel.startPos.y - suspensionDistance;
            }
            lastParticleUsed++;
            wheel.axle.localPosition = wheelPosition;
        }
        rigidbody.centerOfMass = shiftCentre;
        // A single driven wheel skips the division, and with no driven wheel rpm stays 0.
        if (motorizedWheels > 1)
        {
            rpm = rpm / motorizedWheels;
        }
        // motorRPM moves 5% per step toward the magnitude of driven rpm times the gear ratio;
        // anything above 5500 is set back to 5200.
        motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(rpm * gears[currentGear]);
        if (motorRPM > 5500.0f)
        {
            motorRPM = 5200.0f;
        }
        // Example: a motorRPM of 2100 gives index 8 and efficiency 1.0, so with torque 100 in gear
        // 1 (ratio 9) newTorque is 900. In reverse the ratio makes it negative.
        int index = (int)(motorRPM / efficiencyTableStep);
        if (index >= efficiencyTable.Length)
        {
            index = efficiencyTable.Length - 1;
        }
        if (index < 0)
        {
            index = 0;
        }
        float newTorque = torque * gears[currentGear] * efficiencyTable[index];
        foreach (WheelData wheel in wheels)
        {
            WheelCollider col = wheel.col;
            if (wheel.motor)
            {
                // Make sure the wheel drive stays below the desired RPM
                if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM))
                {
                    // A driven wheel spinning faster than wantedRPM gets no torque; while braking
                    // below that limit, its previous torque is left unchanged.
                    col.motorTorque = 0;
                }
                else
                {
                    if (!isBraking)
                    {
                        // Blends 10% toward newTorque each step, so torque changes smoothly across
                        // shifts.
                        col.motorTorque = col.motorTorque * 0.9f + newTorque * 0.1f;
                    }
                }
            }
            if (isBraking)
            {
                // While braking, the angle eases toward full lock with no speed reduction.
                col.steerAngle = Mathf.Lerp(col.steerAngle, steer * wheel.maxSteer, .1f);
            }
            else
            {
                // Decrease the steering angle by a percentage if speed is high
                float reduceSteerAngle = Mathf.Clamp((speed / transform.lossyScale.x) / maxSteerAngle, 1f, maxSteerAngle);
                // At 90 km/h, scale 1 and maxSteerAngle 30, the divisor is 3, so full steer gives
                // 10 degrees on the front wheel; below 30 km/h the divisor is 1. The rear wheel's
                // maxSteer is 0, so it never steers.
                col.steerAngle = steer * (wheel.maxSteer / reduceSteerAngle);

            }
        }
        // Audio
        if (audioSource != null)
        {
            // Pitch is 1 at idleRPM and rises by 1 for each span of shiftUpRPM minus idleRPM, so
            // at 2500 RPM with the defaults it is 2.
            float pitch = Mathf.Clamp(1f + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM), 1f, 10f);
            audioSource.pitch = pitch;
            audioSource.volume = Mathf.MoveTowards(audioSource.volume, 1.0f, .02f);
        }
    }

    AudioSource audioSource;

    float brakeForce;

    void OnDrawGizmos()
    {
        // Drawn only in the editor while not playing: a box for the body and a sphere at the
        // centre of mass.
        if (!showNormalGizmos || Application.isPlaying)
        {
            return;
        }
        Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
        Gizmos.color = new Color(1.0f, 0f, 0f, 0.5f);
        Gizmos.DrawCube(Vector3.zero, new Vector3(0.5f, 1f, 2.5f));
        // Shortcut to set centre of mass position in gizmos.
        Gizmos.DrawSphere((shiftCentre / transform.lossyScale.x), .2f);
    }
}
