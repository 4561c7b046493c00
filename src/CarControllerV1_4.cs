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
			// nothing. A release counts only when the touch ends over the same button.
			if(troll.phase == TouchPhase.Stationary && gasPedal.HitTest(troll.position))
			{
				Color vx = gasPedal.color;
				vx.a = 0.5f;
				gasPedal.color = vx;
				
				isgasPedal = true;

				
			}else if(troll.phase == TouchPhase.Ended && gasPedal.HitTest(troll.position))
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
				
			}else if(troll.phase == TouchPhase.Ended && brakePedal.HitTest(troll.position))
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
				// The arrows write steer: -1 or 1 on press, 0 on release.
				steer = -1.0f;
				
			}else if(troll.phase == TouchPhase.Ended && leftArrow.HitTest(troll.position))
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
				steer = 1.0f;
				
			}else if(troll.phase == TouchPhase.Ended && rightArrow.HitTest(troll.position))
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
				
				
				
			}else if(troll.phase == TouchPhase.Ended && resetvehicle.HitTest(troll.position))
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
				
			}else if(troll.phase == TouchPhase.Ended && exitgame.HitTest(troll.position))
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
			
				count++;
				
			}else if(troll.phase == TouchPhase.Ended && camerabutton.HitTest(troll.position))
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
				
			}else if(troll.phase == TouchPhase.Ended && timebutton.HitTest(troll.position))
			{
				Color bv = timebutton.color;
				bv.a = 0.2f;
				timebutton.color = bv;
				
				
				
				
				istimebutton = false;
				
				
			}
			
			
			
			
			
			
			
		}
			
	}
		
}
