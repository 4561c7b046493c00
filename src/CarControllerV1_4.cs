/*
 * Turns multi-touch input over on-screen GUITexture buttons into public pressed flags, a steer
 * value of -1, 0 or 1, and a press counter for the camera button. Awake sizes each button from the
 * screen height, Start dims every button to alpha 0.2, and Update walks every touch each frame. A
 * press brightens a button and records its finger; when that same finger lifts, the button dims
 * again. Each button keeps its own bool and finger id, so the buttons act independently and
 * several can be held at once.
 */
using UnityEngine;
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

	/// <summary>
	/// Counts camera-button presses and only ever increases, by one for each touch that begins on
	/// the button.
	/// </summary>
	public int count;
	
	/// <summary>
	/// Written only inside Update's touch loop, so it keeps its last value on frames with no
	/// touches.
	/// </summary>
	public float steer;

	float szazalek;
	
	
	void Awake()
	{
        // Sizes use integer division of the screen height: on a 720-pixel screen the pedals and
        // arrows are 144 pixels square and the four smaller buttons 90. Only width and height are
        // set here; the inset starts at the GUITexture's own position.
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
	
        // Integer division truncates before the value becomes a float: both a 1280-pixel and a
        // 1299-pixel wide screen give 12.
        this.szazalek = Screen.width / 100;
		
		// Every button starts at alpha 0.2 and returns to the same alpha on release, so 0.2 is the
		// idle look and any higher alpha marks a held button.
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
        foreach (Touch touch in Input.touches)
		{
			// A press registers only on a Stationary touch, so a finger that keeps moving sets
			// nothing. A release counts when the pressing finger ends or is cancelled, wherever it is.
			if(touch.phase == TouchPhase.Stationary && gasPedal.HitTest(touch.position))
			{
				// Pedals and arrows show alpha 0.5 while held; the other four buttons use 0.4.
				Color vx = gasPedal.color;
				vx.a = 0.5f;
				gasPedal.color = vx;
				
				isgasPedal = true;
				// Storing the finger id means another finger ending elsewhere cannot release this
				// pedal; the isgasPedal guard on the release branch keeps the default id of 0 from
				// mattering before the first press.
				gasFinger = touch.fingerId;

				
			}else if(isgasPedal && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == gasFinger)
			{
				Color vx = gasPedal.color;
				vx.a = 0.2f;
				gasPedal.color = vx;
				
				isgasPedal = false;
				
			}
			
			
			if(touch.phase == TouchPhase.Stationary && brakePedal.HitTest(touch.position))
			{
				Color vy = brakePedal.color;
				vy.a = 0.5f;
				brakePedal.color = vy;
				
				isbrakePedal = true;
				brakeFinger = touch.fingerId;
				
			}else if(isbrakePedal && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == brakeFinger)
			{
				Color vy = brakePedal.color;
				vy.a = 0.2f;
				brakePedal.color = vy;
				
				isbrakePedal = false;
				
				
			}
			
			
			
			
			
			
			if(touch.phase == TouchPhase.Stationary && leftArrow.HitTest(touch.position))
			{
				Color vs = leftArrow.color;
				vs.a = 0.5f;
				leftArrow.color = vs;
				
				isleft = true;
				leftFinger = touch.fingerId;
				// The arrows write steer: -1 or 1 on press, 0 on release.
				steer = -1.0f;
				
			}else if(isleft && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == leftFinger)
			{
				Color vs = leftArrow.color;
				vs.a = 0.2f;
				leftArrow.color = vs;
				
				isleft = false;
				steer = 0;
				
				
			}
			
			
			
			
			// Right is checked after left for the same touch and both write steer, so steer ends
			// each pass with whichever arrow event was handled last; releasing either arrow writes
			// 0 even while the other is still held.
			if(touch.phase == TouchPhase.Stationary && rightArrow.HitTest(touch.position))
			{
				Color vz = rightArrow.color;
				vz.a = 0.5f;
				rightArrow.color = vz;
				
				isrightArrow = true;
				rightFinger = touch.fingerId;
				steer = 1.0f;
				
			}else if(isrightArrow && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == rightFinger)
			{
				Color vz = rightArrow.color;
				vz.a = 0.2f;
				rightArrow.color = vz;
				
				isrightArrow = false;
				steer = 0;
				
				
			}
			
			
			if(touch.phase == TouchPhase.Stationary && resetvehicle.HitTest(touch.position))
			{
				Color vc = resetvehicle.color;
				vc.a = 0.4f;
				resetvehicle.color = vc;
			
				
				isresetvehicle = true;
				resetFinger = touch.fingerId;
				
				
				
			}else if(isresetvehicle && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == resetFinger)
			{
				Color vc = resetvehicle.color;
				vc.a = 0.2f;
				resetvehicle.color = vc;
				
				isresetvehicle = false;
				
				
			}
			
			
			
			
			
			
			if(touch.phase == TouchPhase.Stationary && exitgame.HitTest(touch.position))
			{
				Color vb = exitgame.color;
				vb.a = 0.4f;
				exitgame.color = vb;
				
				
				isexitgame = true;
				exitFinger = touch.fingerId;
				
			}else if(isexitgame && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == exitFinger)
			{
				Color vb = exitgame.color;
				vb.a = 0.2f;
				exitgame.color = vb;
				
				
				isexitgame = false;
				
				
			}
			
			
			
			
			
			// The camera button reacts on Began, which occurs once per touch, so a held finger
			// adds one to count rather than one per stationary frame.
			if(touch.phase == TouchPhase.Began && camerabutton.HitTest(touch.position))
			{
				Color n = camerabutton.color;
				n.a = 0.4f;
				camerabutton.color = n;
				
				iscamerabutton = true;
				cameraFinger = touch.fingerId;
			
				count++;
				
			}else if(iscamerabutton && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == cameraFinger)
			{
				Color n = camerabutton.color;
				n.a = 0.2f;
				camerabutton.color = n;
				
				
				iscamerabutton = false;
				
				
			}
			
			
			
			
			if(touch.phase == TouchPhase.Stationary && timebutton.HitTest(touch.position))
			{
				Color bv = timebutton.color;
				bv.a = 0.4f;
				timebutton.color = bv;
				
				
				
				
				istimebutton = true;
				timeFinger = touch.fingerId;
				
			}else if(istimebutton && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == timeFinger)
			{
				Color bv = timebutton.color;
				bv.a = 0.2f;
				timebutton.color = bv;
				
				
				
				
				istimebutton = false;
				
				
			}
			
			
			
			
			
			
			
		}
			
	}
		
}
