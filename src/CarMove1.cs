/*
 * Drives a wheel-collider car and runs a timed checkpoint run around it. Touch buttons call the
 * public drive and steer methods, and tilt steering is read in Update when MainMenu.b is 1.
 * FixedUpdate turns rear-wheel rpm into km/h, accumulates distance and switches rear friction
 * between grip and slip depending on whether there is throttle. Update checks the clock against
 * checkpoint deadlines, adds points, freezes the game with Time.timeScale 0 to show the game-over
 * labels, and spins the wheel meshes. Start must run first, since it caches the UI elements by
 * name and stores the grip stiffness that FixedUpdate restores.
 */
using System;
using System.Collections;
using UnityEngine;

public class CarMove1 : MonoBehaviour
{
	
	
	private int Adtogle;
	/// <summary>
	/// Static, so it outlives scene reloads; Start resets it to 50 and each checkpoint reached in
	/// time adds 100, so three checkpoints give 350.
	/// </summary>
	public static int achievement = 50;
	
	public float maxTorque = 82f;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public float highestSpeed = 40f;
	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;
	public float currentSpeed;
	/// <summary>
	/// Steering angle at rest and at highestSpeed; turn and turn1 lerp between them by speed.
	/// MoveForward1 makes both negative, so while reversing the same button steers the wheels the
	/// other way.
	/// </summary>
	private float lowSpeedSteerAngle = 20f;
	private float highSpeedSteerAngle = 1f;
	public float deccelerationSpeed = 60f;
	private float maxBreakTorque = 50f;
	private bool braked;
	public float topSpeed = 120f;
	/// <summary>
	/// Rear-wheel grip stiffness captured in setValues and restored by FixedUpdate whenever there
	/// is throttle.
	/// </summary>
	private float mySidewayFriction;
	private float myForwardFriction;
	/// <summary>
	/// Low stiffness put on the rear wheels while coasting, so the car slides as it brakes.
	/// </summary>
	private float slipSidewayFriction;
	private float slipForwardFriction;

	private Vector3 eulerTest;
	public int p = 1;
	
	public Vector3 centerOfMAss;
	
	private bool cont;
	private bool cont1;
	
	
	public float t;
	public float elapsed;
	public float distance;
	public float distance1;
	private float dis;
	
	private UILabel timerLabel;
	private UILabel distanceLabel;
	private UILabel speedLabel;
	
	private UILabel showtime;
	private UILabel showdis;
	private UILabel showach;
	
	private float acc;
	public Texture2D SpeedOMeterDial;
	public Texture2D SpeedOMeterNeedle;
	
	private int count;
	private int cc;
	private int cc1;
	private int cc2;

	public BoxCollider c;
	
	private Vector3 pos;
	private Quaternion rot;
	
	private bool cars;
	
	private bool accCont;
	
	private UISprite leftcont;
	private UISprite rightcont;
	
	private UISprite paus;
	private UISprite res;
	private UISprite restart;
	private UISprite quit;
	private UISprite qpanel;
	private UISprite qyes;
	private UISprite qno;
	private UISprite gameOver;
	private UISprite rs;
	private UISprite checkPoint;
	private UISprite pau;
	
	private bool control;
	
	
	public bool checkPointAchieved;
	public bool checkPointAchieved1;
	public bool checkPointAchieved2;
	public bool checkPointFinished;
	
	
	/// <summary>
	/// Set once the matching checkpoint is scored, which keeps that checkpoint's deadline check off
	/// even after its achieved flag is cleared.
	/// </summary>
	private bool  m1 = false;
	private bool  m2 = false;
	private bool  m3 = false;
	
	
	/// <summary>
	/// n2 makes the finish branch in Update run once; n1 then keeps the 360-second deadline off.
	/// </summary>
	private bool n1 = false;
	private int n2 = 0;
	
	
	private void Start()
	{
		Adtogle = 1;
		// Ad services start here, and a video and an interstitial are fetched so that pausing and
		// game over can show them later.
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch();
		checkPointAchieved = false;
		achievement = 50;
		if (SoundCont.c == 1)
		{
			GetComponent<AudioSource>().enabled = false;
		}
		// Each GameObject.Find names a UI object that must exist in the scene; if one is missing,
		// Find returns null and the GetComponent call throws.
		leftcont = GameObject.Find("Leftt").GetComponent<UISprite>();
		rightcont = GameObject.Find("Rightt").GetComponent<UISprite>();
		// In tilt mode the on-screen left and right buttons are hidden, because Update steers from
		// the accelerometer.
		if (MainMenu.b == 1)
		{
			leftcont.enabled = false;
			rightcont.enabled = false;
		}
		paus = GameObject.Find("PausePanell").GetComponent<UISprite>();
		pau = GameObject.Find("Pausee").GetComponent<UISprite>();
		res = GameObject.Find("Resumee").GetComponent<UISprite>();
		restart = GameObject.Find("Restartt").GetComponent<UISprite>();
		quit = GameObject.Find("Quitt").GetComponent<UISprite>();
		gameOver = GameObject.Find("GameOverPP").GetComponent<UISprite>();
		rs = GameObject.Find("RestartAgainn").GetComponent<UISprite>();
		checkPoint = GameObject.Find("CheckPointt").GetComponent<UISprite>();
		paus.enabled = false;
		res.enabled = false;
		restart.enabled = false;
		quit.enabled = false;
		gameOver.enabled = false;
		rs.enabled = false;
		checkPoint.enabled = false;
		pos = gameObject.transform.position;
		rot = gameObject.transform.rotation;
		speedLabel = GameObject.Find("Speedd").GetComponent<UILabel>();
		timerLabel = GameObject.Find("Timerr").GetComponent<UILabel>();
		distanceLabel = GameObject.Find("Distancee").GetComponent<UILabel>();
		showtime = GameObject.Find("TimeTakenn").GetComponent<UILabel>();
		showdis = GameObject.Find("DistanceMovee").GetComponent<UILabel>();
		showach = GameObject.Find("Achievedd").GetComponent<UILabel>();
		showtime.enabled = false;
		showdis.enabled = false;
		showach.enabled = false;
		leftcont = GameObject.Find("Leftt").GetComponent<UISprite>();
		rightcont = GameObject.Find("Rightt").GetComponent<UISprite>();
		// Start of the run clock. Time.time is scaled time, so the elapsed time Update measures
		// stops while timeScale is 0.
		t = Time.time;
		GetComponent<Rigidbody>().centerOfMass = centerOfMAss;
		// Runs before any setSlip call, so it reads the untouched grip stiffness.
		setValues();
		
	}

	
	
	/// <summary>
	/// Shows the fetched video ad when one is ready, then shows the pause panel and stops scaled
	/// time, which halts physics, FixedUpdate and the run clock until ress sets it back to 1 or a
	/// scene loads.
	/// </summary>
	public void pausing()
	{
		if(HZVideoAd.isAvailable()){
			HZVideoAd.show();
		}


		paus.enabled = true;
		res.enabled = true;
		restart.enabled = true;
		quit.enabled = true;
		Time.timeScale = 0f;

	}

	/// <summary>
	/// Time.timeScale is global and survives scene loads, so it is reset to 1 here; otherwise the
	/// loaded scene would start frozen.
	/// </summary>
	public void quiting()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(1);
	}

	public void ress()
	{
		Time.timeScale = 1f;
		paus.enabled = false;
		res.enabled = false;
		restart.enabled = false;
		quit.enabled = false;
	}

	public void restarting()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void replay()
	{
		Application.LoadLevel(1);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Grip values come from the rear right wheel as it is set up in the scene; the slip values are
	/// fixed at 0.04 forward and 0.08 sideways.
	/// </summary>
	public void setValues()
	{
		this.myForwardFriction = this.wheelRR.forwardFriction.stiffness;
		this.mySidewayFriction = this.wheelRR.sidewaysFriction.stiffness;
		this.slipForwardFriction = 0.04f;
		this.slipSidewayFriction = 0.08f;
	}

	/// <summary>
	/// Only the rear wheels get the new stiffness; the front wheels keep theirs.
	/// </summary>
	public void setSlip(float currentForwardFriction, float currentSidewayFriction)
	{
		// WheelFrictionCurve is a struct, so these locals are copies; each is assigned back to its
		// wheel.
		WheelFrictionCurve rightForward = this.wheelRR.forwardFriction;
		rightForward.stiffness = currentForwardFriction;
		this.wheelRR.forwardFriction = rightForward;
		WheelFrictionCurve leftForward = this.wheelRL.forwardFriction;
		leftForward.stiffness = currentForwardFriction;
		this.wheelRL.forwardFriction = leftForward;
		WheelFrictionCurve rightSideways = this.wheelRR.sidewaysFriction;
		rightSideways.stiffness = currentSidewayFriction;
		this.wheelRR.sidewaysFriction = rightSideways;
		WheelFrictionCurve leftSideways = this.wheelRL.sidewaysFriction;
		leftSideways.stiffness = currentSidewayFriction;
		this.wheelRL.sidewaysFriction = leftSideways;
	}


	/// <summary>
	/// Applies maxTorque to the rear wheels while currentSpeed is under topSpeed (82 up to 120 km/h
	/// by default) and cuts it at or above that. It also restores positive steer limits after
	/// reversing. Nonzero motorTorque keeps FixedUpdate from applying the coasting brake.
	/// </summary>
	public void MoveForward()
	{
	
		this.lowSpeedSteerAngle = 20f;
		this.highSpeedSteerAngle = 1f;
		if (this.currentSpeed < this.topSpeed)
		{
			this.wheelRR.motorTorque = this.maxTorque;
			this.wheelRL.motorTorque = this.maxTorque;
			this.wheelFR.brakeTorque = 0f;
			this.wheelFL.brakeTorque = 0f;
		}
		else
			this.MoveForward2();
	}
	
	public void MoveForward2()
	{
		this.wheelRR.motorTorque = 0f;
		this.wheelRL.motorTorque = 0f;
	}

	/// <summary>
	/// Reverse: negative torque on the rear wheels, with no speed cap, and negated steer limits.
	/// </summary>
	public void MoveForward1()
	{
		this.lowSpeedSteerAngle = -20f;
		this.highSpeedSteerAngle = -1f;
		{
			this.wheelRR.motorTorque = -this.maxTorque;
			this.wheelRL.motorTorque = -this.maxTorque;
			this.wheelFR.brakeTorque = 0f;
			this.wheelFL.brakeTorque = 0f;
		}
	}

	public void turn()
	{
		// Mathf.Lerp clamps the factor to 0..1. At 20 m/s with highestSpeed 40, the factor is 0.5
		// and the angle is 10.5 degrees; at 40 m/s or more it stays at 1 degree.
		float speedFactor = base.GetComponent<Rigidbody>().velocity.magnitude / this.highestSpeed;
		float steerAngle = Mathf.Lerp(this.lowSpeedSteerAngle, this.highSpeedSteerAngle, speedFactor);
		this.wheelFL.steerAngle = steerAngle;
		this.wheelFR.steerAngle = steerAngle;
		cont1 = false;
	}

	/// <summary>
	/// Brakes only the front wheels, with 50, and cuts rear torque. The next FixedUpdate therefore
	/// also treats the car as coasting unless the Vertical axis is held.
	/// </summary>
	public void HandBrake()
	{
		this.wheelFR.brakeTorque = this.maxBreakTorque;
		this.wheelFL.brakeTorque = this.maxBreakTorque;
		this.wheelRR.motorTorque = 0f;
		this.wheelRL.motorTorque = 0f;
	}

	public void turn1()
	{
		float speedFactor = base.GetComponent<Rigidbody>().velocity.magnitude / this.highestSpeed;
		float steerAngle = Mathf.Lerp(this.lowSpeedSteerAngle, this.highSpeedSteerAngle, speedFactor);
		// Same angle as turn, negated to steer the other way.
		this.wheelFL.steerAngle = -steerAngle;
		this.wheelFR.steerAngle = -steerAngle;
		cont = false;
	}

	public void turn2()
	{
		this.wheelFL.steerAngle = 0f;
		this.wheelFR.steerAngle = 0f;
	}
	
	public void turn3()
	{
		this.wheelFL.steerAngle = 0f;
		this.wheelFR.steerAngle = 0f;
	}

	public void FixedUpdate()
	{
		// Rear-left rpm to km/h: radius 0.5 and 300 rpm give 6 * 0.5 * 300 * 60 / 1000 = 54,
		// rounded to a whole number. The value is negative while reversing.
		this.currentSpeed = 6f * this.wheelRL.radius * this.wheelRL.rpm * 60f / 1000f;
		this.currentSpeed = Mathf.Round(this.currentSpeed);
		speedLabel.text="Speed "+currentSpeed+"km/h";
		// Distance grows only while moving forward; the running total dis goes through PlayerPrefs
		// before this step's share is added.
		if(this.currentSpeed>0&&this.currentSpeed!=0){
			PlayerPrefs.SetFloat("Distance Covered",dis);
			distance1=PlayerPrefs.GetFloat("Distance Covered");		
			// Distance in km is speed in km/h times the step's seconds, divided by 3600.
			distance=currentSpeed*Time.deltaTime/3600;
			dis=distance+distance1;
			distanceLabel.text="Distance "+Math.Round(dis,2)+" km ";
			showdis.text="Distance "+Math.Round(dis,2)+" km ";
		}
		PlayerPrefs.SetFloat("Distance Covered",distance);
		if (!Input.GetButton("Vertical") && this.wheelRR.motorTorque == 0f)
		{
			// Throttle is the "Vertical" input axis or the motor torque that the touch buttons'
			// MoveForward and MoveForward1 apply; without either the rear wheels slip and brake.
			this.setSlip(this.slipForwardFriction, this.slipSidewayFriction);
			this.wheelRR.brakeTorque = this.deccelerationSpeed;
			this.wheelRL.brakeTorque = this.deccelerationSpeed;
		}
		else
		{
			this.setSlip(this.myForwardFriction, this.mySidewayFriction);
			this.wheelRR.brakeTorque = 0f;
			this.wheelRL.brakeTorque = 0f;
		}
	}

	

	/// <summary>
	/// Hides the checkpoint sprite half a second after it is shown. WaitForSeconds counts scaled
	/// time, so if the game freezes meanwhile, the sprite stays up.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.5f);
		checkPoint.enabled=false;
	}

	public void Update()
	{
		
		
		// Run deadline of 360 seconds unless the finish was reached. Each game-over branch shows
		// the same overlay, freezes time, mutes audio and hides the pause button; the branches are
		// not exclusive, so several can fire in one frame.
		if(elapsed>=360 && !checkPointFinished && !n1){
			gameOver.enabled=true;
			showtime.enabled=true;
			showdis.enabled=true;
			rs.enabled=true;
			showach.enabled=true;
			
			Time.timeScale=0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled=false;
		}
		else if(checkPointFinished && elapsed>=200 && n2==0){
			n2=1;
			gameOver.enabled=true;
			showtime.enabled=true;
			showdis.enabled=true;
			rs.enabled=true;
			showach.enabled=true;
			
			Time.timeScale=0;
			GetComponent<AudioSource>().enabled=false;
			n1=true;
			pau.enabled=false;
		}
		
		// A speed of 180 km/h or more, forward or reverse, ends the run.
		if(currentSpeed>=180 || currentSpeed<=-180){
			gameOver.enabled=true;
			showtime.enabled=true;
			showdis.enabled=true;
			rs.enabled=true;
			showach.enabled=true;
			
			Time.timeScale=0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled=false;
		}
		
		// The first checkpoint must be reached within 40 seconds. elapsed is updated further down,
		// so these checks use the previous frame's value.
		if(elapsed>=40 && !checkPointAchieved && !m1){
			gameOver.enabled=true;
			showtime.enabled=true;
			showdis.enabled=true;
			rs.enabled=true;
			showach.enabled=true;
			Time.timeScale=0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled=false;
		}
		else if(checkPointAchieved==true && elapsed<=40 && cc==0){
			achievement=achievement+100;
			cc=1;
			checkPoint.enabled = true;
			StartCoroutine(wait());
			checkPointAchieved=false;
			m1=true;
		}
		
		// Second checkpoint, with a 180-second deadline; same pattern with cc1 and m2.
		if(elapsed>=180 && !checkPointAchieved1 && !m2){
			gameOver.enabled=true;
			showtime.enabled=true;
			showdis.enabled=true;
			rs.enabled=true;
			showach.enabled=true;
			Time.timeScale=0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled=false;
		}
		else if(checkPointAchieved1==true && elapsed<=180 && cc1==0){
			achievement=achievement+100;
			cc1=1;
			checkPoint.enabled = true;
			StartCoroutine(wait());
			checkPointAchieved1=false;
			m2=true;
		}
		
		
		// Third checkpoint, with a 210-second deadline, using cc2 and m3.
		if(elapsed>=210 && !checkPointAchieved2 && !m3){
			gameOver.enabled=true;
			showtime.enabled=true;
			showdis.enabled=true;
			rs.enabled=true;
			showach.enabled=true;
			Time.timeScale=0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled=false;
		}
		else if(checkPointAchieved2==true && elapsed<=210 && cc2==0){
			achievement=achievement+100;
			cc2=1;
			// Adtogle goes from 1 to 2 the first time an interstitial is shown, here or at game
			// over, so each scene load shows at most one.
			if(Adtogle == 1 && HZInterstitialAd.isAvailable()){
				HZInterstitialAd.show();	
				Adtogle=2;
			}
			checkPoint.enabled = true;
			StartCoroutine(wait());
			checkPointAchieved2=false;
			m3=true;
		}
		
		if(MainMenu.b==1){
			
			acc=Input.acceleration.x;
			
			
			// Accelerometer x beyond ±0.2 steers with the same speed-based angle as the buttons; x
			// of -0.5 steers like turn1. Inside the dead zone the wheels are centered.
			if (acc<-(0.2f))
			{
				float speedFactor = base.GetComponent<Rigidbody>().velocity.magnitude / this.highestSpeed;
				float steerAngle = Mathf.Lerp(this.lowSpeedSteerAngle, this.highSpeedSteerAngle, speedFactor);
				this.wheelFL.steerAngle = -steerAngle;
				this.wheelFR.steerAngle = -steerAngle;
			}
			
			if (acc>0.2)
			{
				float speedFactor = base.GetComponent<Rigidbody>().velocity.magnitude / this.highestSpeed;
				float steerAngle = Mathf.Lerp(this.lowSpeedSteerAngle, this.highSpeedSteerAngle, speedFactor);
				this.wheelFL.steerAngle = steerAngle;
				this.wheelFR.steerAngle = steerAngle;
			}
			
			if ((acc>=-0.2) && (acc<=0.2))
			{
			
				this.wheelFL.steerAngle = 0f;
				this.wheelFR.steerAngle = 0f;
			}
		}
		
		elapsed = Time.time-t;
		timerLabel.text="Time "+Mathf.Round(elapsed);
		showtime.text="Time "+Mathf.Round(elapsed);
		showach.text="Points :"+achievement;
		
	
		GetComponent<Rigidbody>().centerOfMass = centerOfMAss;
		// Spins each wheel mesh by its rpm converted to degrees for this frame: 60 rpm is 360
		// degrees per second, so 7.2 degrees in a 0.02-second frame.
		wheelFLTrans.Rotate(wheelFL.rpm/60*360*Time.deltaTime,0,0);
		wheelFRTrans.Rotate(wheelFR.rpm/60*360*Time.deltaTime,0,0);
		wheelRLTrans.Rotate(wheelRL.rpm/60*360*Time.deltaTime,0,0);
		wheelRRTrans.Rotate(wheelRR.rpm/60*360*Time.deltaTime,0,0);
		wheelFLTrans.transform.localEulerAngles = new Vector3(wheelFLTrans.localEulerAngles.x,wheelFLTrans.localEulerAngles.y,wheelFLTrans.localEulerAngles.z);
		wheelFRTrans.transform.localEulerAngles = new Vector3(wheelFRTrans.localEulerAngles.x,wheelFRTrans.localEulerAngles.y,wheelFRTrans.localEulerAngles.z);
		eulerTest=wheelFLTrans.localEulerAngles;
		if (gameOver.enabled && Adtogle == 1 && HZInterstitialAd.isAvailable())
		{
			HZInterstitialAd.show();
			Adtogle=2;
		}
	}
}
