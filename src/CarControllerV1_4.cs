using UnityEngine;
/// <summary>
/// On-screen touch buttons that expose pressed state as public flags for other scripts to read.
/// </summary>
public class CarControllerV1_4 : MonoBehaviour {

	public GUITexture gasPedal;
	
	public GUITexture brakePedal;
	
	public GUITexture leftArrow;
	public GUITexture rightArrow;
	
	public GUITexture resetvehicle;
	public GUITexture exitgame;
	public GUITexture camerabutton;

	public GUITexture timebutton;
	
	public bool isgasPedal;
	public bool isbrakePedal;
	public bool isrightArrow;
	public bool isleft;
	public bool isresetvehicle;
	public bool isexitgame;
	public bool iscamerabutton;
	public bool istimebutton;
	// The finger that pressed each button; only its lifting or cancelling releases the button.
	int gasFinger, brakeFinger, leftFinger, rightFinger, resetFinger, exitFinger, cameraFinger, timeFinger;

	public int count;
	
	public float steer;

	float szazalek;
	
	
	void Awake()
	{
        // Pedals and arrows are a fifth of the screen height, and menu buttons an eighth. At 1080
        // px that is 216 and 135, using integer division.
        this.gasPedal.pixelInset = new Rect(0, 0, Screen.height/5, Screen.height/5);
        this.brakePedal.pixelInset = new Rect(0, 0, Screen.height / 5, Screen.height / 5);

        this.leftArrow.pixelInset = new Rect(0, 0, Screen.height / 5, Screen.height / 5);
        this.rightArrow.pixelInset = new Rect(0, 0, Screen.height / 5, Screen.height / 5);

        this.resetvehicle.pixelInset = new Rect(0, 0, Screen.height / 8, Screen.height / 8);
        this.exitgame.pixelInset = new Rect(0, 0 , Screen.height / 8, Screen.height / 8);
        this.camerabutton.pixelInset = new Rect(0,0,Screen.height / 8, Screen.height / 8);
		this.timebutton.pixelInset = new Rect(0,0,Screen.height / 8, Screen.height / 8);
    }
	void Start () {
	
        this.szazalek = Screen.width / 100;
		
		// Idle buttons use alpha 0.2. Pressed pedals and arrows use 0.5, and pressed menu buttons
		// use 0.4.
		Color vx = gasPedal.color;
		vx.a = 0.2f;
		gasPedal.color = vx;
		
		Color vy = brakePedal.color;
		vy.a = 0.2f;
		brakePedal.color = vy;
		
		Color vz = rightArrow.color;
		vz.a = 0.2f;
		rightArrow.color = vz;
		
		Color vs = leftArrow.color;
		vs.a = 0.2f;
		leftArrow.color = vs;
		
		
		
		Color vc = resetvehicle.color;
		vc.a = 0.2f;
		resetvehicle.color = vc;
		
		Color vb = exitgame.color;
		vb.a = 0.2f;
		exitgame.color = vb;
		
		Color n = camerabutton.color;
		n.a = 0.2f;
		camerabutton.color = n;

		
		Color bv = timebutton.color;
		bv.a = 0.2f;
		timebutton.color = bv;
		
	}
	
	// Update is called once per frame
	void Update () {
        this.szazalek = Screen.width / 100;
        foreach (Touch troll in Input.touches)
		{
			// A press registers only on a Stationary touch, so a finger that keeps moving sets
			// nothing. A release counts when the pressing finger ends or is cancelled, wherever it is.
			if(troll.phase == TouchPhase.Stationary && gasPedal.HitTest(troll.position))
			{
				Color vx = gasPedal.color;
				vx.a = 0.5f;
				gasPedal.color = vx;
				
				isgasPedal = true;
				gasFinger = troll.fingerId;

				
			}else if(isgasPedal && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == gasFinger)
			{
				Color vx = gasPedal.color;
				vx.a = 0.2f;
				gasPedal.color = vx;
				
				isgasPedal = false;
				
			}
			
			
			if(troll.phase == TouchPhase.Stationary && brakePedal.HitTest(troll.position))
			{
				Color vy = brakePedal.color;
				vy.a = 0.5f;
				brakePedal.color = vy;
				
				isbrakePedal = true;
				brakeFinger = troll.fingerId;
				
			}else if(isbrakePedal && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == brakeFinger)
			{
				Color vy = brakePedal.color;
				vy.a = 0.2f;
				brakePedal.color = vy;
				
				isbrakePedal = false;
				
				
			}
			
			
			
			
			
			
			if(troll.phase == TouchPhase.Stationary && leftArrow.HitTest(troll.position))
			{
				Color vs = leftArrow.color;
				vs.a = 0.5f;
				leftArrow.color = vs;
				
				isleft = true;
				leftFinger = troll.fingerId;
				// The arrows write steer: -1 or 1 on press, 0 on release.
				steer = -1.0f;
				
			}else if(isleft && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == leftFinger)
			{
				Color vs = leftArrow.color;
				vs.a = 0.2f;
				leftArrow.color = vs;
				
				isleft = false;
				steer = 0;
				
				
			}
			
			
			
			
			if(troll.phase == TouchPhase.Stationary && rightArrow.HitTest(troll.position))
			{
				Color vz = rightArrow.color;
				vz.a = 0.5f;
				rightArrow.color = vz;
				
				isrightArrow = true;
				rightFinger = troll.fingerId;
				steer = 1.0f;
				
			}else if(isrightArrow && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == rightFinger)
			{
				Color vz = rightArrow.color;
				vz.a = 0.2f;
				rightArrow.color = vz;
				
				isrightArrow = false;
				steer = 0;
				
				
			}
			
			
			if(troll.phase == TouchPhase.Stationary && resetvehicle.HitTest(troll.position))
			{
				Color vc = resetvehicle.color;
				vc.a = 0.4f;
				resetvehicle.color = vc;
			
				
				isresetvehicle = true;
				resetFinger = troll.fingerId;
				
				
				
			}else if(isresetvehicle && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == resetFinger)
			{
				Color vc = resetvehicle.color;
				vc.a = 0.2f;
				resetvehicle.color = vc;
				
				isresetvehicle = false;
				
				
			}
			
			
			
			
			
			
			if(troll.phase == TouchPhase.Stationary && exitgame.HitTest(troll.position))
			{
				Color vb = exitgame.color;
				vb.a = 0.4f;
				exitgame.color = vb;
				
				
				isexitgame = true;
				exitFinger = troll.fingerId;
				
			}else if(isexitgame && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == exitFinger)
			{
				Color vb = exitgame.color;
				vb.a = 0.2f;
				exitgame.color = vb;
				
				
				isexitgame = false;
				
				
			}
			
			
			
			
			
			// The camera button reacts on Began, so each tap increments count once instead of once
			// per held frame.
			if(troll.phase == TouchPhase.Began && camerabutton.HitTest(troll.position))
			{
				Color n = camerabutton.color;
				n.a = 0.4f;
				camerabutton.color = n;
				
				iscamerabutton = true;
				cameraFinger = troll.fingerId;
			
				count++;
				
			}else if(iscamerabutton && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == cameraFinger)
			{
				Color n = camerabutton.color;
				n.a = 0.2f;
				camerabutton.color = n;
				
				
				iscamerabutton = false;
				
				
			}
			
			
			
			
			if(troll.phase == TouchPhase.Stationary && timebutton.HitTest(troll.position))
			{
				Color bv = timebutton.color;
				bv.a = 0.4f;
				timebutton.color = bv;
				
				
				
				
				istimebutton = true;
				timeFinger = troll.fingerId;
				
			}else if(istimebutton && (troll.phase == TouchPhase.Ended || troll.phase == TouchPhase.Canceled) && troll.fingerId == timeFinger)
			{
				Color bv = timebutton.color;
				bv.a = 0.2f;
				timebutton.color = bv;
				
				
				
				
				istimebutton = false;
				
				
			}
			
			
			
			
			
			
			
		}
			
	}
		
}
