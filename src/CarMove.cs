/*
 * Drives a four-wheel car built on WheelColliders and runs its timed round and HUD. The rear
 * wheels take motor torque. The front wheels steer, and the front brakes are released by the drive
 * calls and applied by HandBrake. FixedUpdate turns rear-wheel rpm into a rounded speed, adds up
 * distance, and makes the rear wheels slip and drag whenever no throttle is applied. Update checks
 * the clock against three checkpoint deadlines (40, 180 and 210 s), a finish and a speed limit.
 * Each failure shows the end screen and sets timeScale to 0, and each checkpoint reached in time
 * adds 100 points. Awake must find every UI object by name before anything else runs, and Start
 * initializes the ad services whose interstitial is shown once per instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

using System.Collections.Generic;

public class CarMove : MonoBehaviour
{
	/// <summary>
	/// Set to 1 in Start and to 2 after an interstitial is shown, so the two places that show one
	/// share a single showing.
	/// </summary>
	private int Adtogle;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	
	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;
	public float currentSpeed;
	

	
	public float maxTorque = 100;
	/// <summary>
	/// Speed, in rigidbody units per second, at which steering has narrowed fully from the
	/// low-speed angle to the high-speed angle.
	/// </summary>
	public float highestSpeed = 40f;

	/// <summary>
	/// The drive calls rewrite both steer limits: MoveForward sets 10 and 1, and MoveForward1 sets
	/// -20 and -1. Every steering path therefore mirrors its angle after reversing.
	/// </summary>
	float lowSpeedSteerAngle = 10;
	float highSpeedSteerAngle = 1;
	
	bool braked;
	float mySidewayFriction ;
	float myForwardFriction ;
	float slipSidewayFriction ;
	float slipForwardFriction;
	
	/// <summary>
	/// Used as the rear-wheel brake torque while coasting, not as a speed.
	/// </summary>
	public float deccelerationSpeed = 60;
	float maxBreakTorque = 100;
	public float topSpeed =150F;
	public int p = 1;
	Vector3 eulerTest;
	
	public Vector3 centerOfMAss;
	/// <summary>
	/// Static, so the points survive into code outside this instance; Awake resets them to 50.
	/// </summary>
	public static int achievement = 50;
	bool cont;
	bool cont1;
	
	// Use this for initialization
	void Awake ()
	{
		checkPointAchieved = false;
		achievement = 50;
		if(SoundCont.c==1)
			GetComponent<AudioSource>().enabled = false;
		// GameObject.Find returns null for a missing name, so each lookup here throws if the scene
		// lacks that object.
		leftcont = GameObject.Find("Left").GetComponent<UISprite>();
		rightcont = GameObject.Find("Right").GetComponent<UISprite>();
		// When MainMenu.b is 1 the on-screen steering sprites are hidden and Update steers from
		// device tilt instead.
		if(MainMenu.b==1)
		{
		leftcont.enabled = false;
		rightcont.enabled = false;
		}
		paus = GameObject.Find("PausePanel").GetComponent<UISprite>();
		pau = GameObject.Find("Pause").GetComponent<UISprite>();
		res = GameObject.Find("Resume").GetComponent<UISprite>();
		restart = GameObject.Find("Restart").GetComponent<UISprite>();
		quit = GameObject.Find("Quit").GetComponent<UISprite>();
		gameOver = GameObject.Find("GameOverP").GetComponent<UISprite>();
		rs = GameObject.Find("RestartAgain").GetComponent<UISprite>();
		checkPoint = GameObject.Find("CheckPoint").GetComponent<UISprite>();
		paus.enabled = false;
		res.enabled = false;
		restart.enabled = false;
		quit.enabled = false;
		gameOver.enabled=false;
		rs.enabled=false;
		checkPoint.enabled = false;
		pos = transform.position;
		rot = transform.rotation;
		speedLabel = GameObject.Find("Speed").GetComponent<UILabel>();
		timerLabel = GameObject.Find("Timer").GetComponent<UILabel>();
		distanceLabel = GameObject.Find("Distance").GetComponent<UILabel>();
		showtime = GameObject.Find ("TimeTaken").GetComponent<UILabel>();
		showdis =  GameObject.Find ("DistanceMove").GetComponent<UILabel>();
		showach = GameObject.Find("Achieved").GetComponent<UILabel>();
		showtime.enabled = false;
		showdis.enabled = false;
		showach.enabled = false;
		leftcont = GameObject.Find("Left").GetComponent<UISprite>();
		rightcont = GameObject.Find("Right").GetComponent<UISprite>();
		// Start time for elapsed. Reloading the scene runs Awake again, which restarts the clock
		// and the points.
		t = Time.time;
		rigidbody.centerOfMass = centerOfMAss;
		// Caches the rear wheel's grip before FixedUpdate first switches it to the slip values.
		setValues();
	}
	
	void Start()
	{
		Adtogle = 1;
		// Prefetches a video for pausing and an interstitial for the checkpoint and end-screen
		// branches of Update.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch ("default");
		HZInterstitialAd.fetch ("default");
	}
	
	
	public float t;
	public float elapsed;
	public float distance;
	public float distance1;
	float dis;
	UILabel timerLabel;
	UILabel distanceLabel;
	UILabel speedLabel;
	UILabel showtime;
	UILabel showdis;
	UILabel showach;
	float acc;
	public Texture2D SpeedOMeterDial;
	public Texture2D SpeedOMeterNeedle;
	int count;
	int cc;
	int cc1;
	int cc2;
	public BoxCollider c;
	
	Vector3 pos;
	Quaternion rot;
	bool cars;
	bool accCont;
	UISprite leftcont;
	UISprite rightcont;
	
	UISprite paus;
	UISprite res;
	UISprite restart;
	UISprite quit;
	UISprite qpanel;
	UISprite qyes;
	UISprite qno;
	UISprite gameOver;
	UISprite rs;
	UISprite checkPoint;
	UISprite pau;
	bool control;
	[HideInInspector]
	public bool checkPointAchieved;
	public bool checkPointAchieved1;
	public bool checkPointAchieved2;
	public bool checkPointFinished;
	bool m1;
	bool m2;
	bool m3;
	bool n1;
	int n2;
	public void pausing()
	{
		if(HZVideoAd.isAvailable("default"))
			HZVideoAd.show("default");
		paus.enabled = true;
		res.enabled = true;
		restart.enabled = true;
		quit.enabled = true;
		// At timeScale 0, FixedUpdate stops and Time.time stands still, so both the car and the
		// elapsed timer freeze until ress restores 1.
		Time.timeScale = 0f;
		
		}
	
	public void quiting()
	{
		Time.timeScale = 1f;
		// Scene index 1; restarting reloads the current scene instead.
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
	
	public void setValues()
	{
		// The rear-right stiffness is taken as the normal grip for both rear wheels.
		myForwardFriction = wheelRR.forwardFriction.stiffness;
		mySidewayFriction = wheelRR.sidewaysFriction.stiffness;
		slipForwardFriction = 0.04f;
		slipSidewayFriction = 0.08f;
		
	}
	
	/// <summary>
	/// Only the rear wheels are changed; the front wheels keep their friction.
	/// </summary>
	public void setSlip(float currentForwardFriction, float currentSidewayFriction)
	{
		// WheelFrictionCurve is a struct, so each copy is assigned back to its wheel.
		WheelFrictionCurve rightForward = wheelRR.forwardFriction;
		rightForward.stiffness = currentForwardFriction;
		wheelRR.forwardFriction = rightForward;
		WheelFrictionCurve leftForward = wheelRL.forwardFriction;
		leftForward.stiffness = currentForwardFriction;
		wheelRL.forwardFriction = leftForward;
		
		WheelFrictionCurve rightSideways = wheelRR.sidewaysFriction;
		rightSideways.stiffness = currentSidewayFriction;
		wheelRR.sidewaysFriction = rightSideways;
		WheelFrictionCurve leftSideways = wheelRL.sidewaysFriction;
		leftSideways.stiffness = currentSidewayFriction;
		wheelRL.sidewaysFriction = leftSideways;
	}
	public void MoveForward()
	{
		
		lowSpeedSteerAngle = 10f;
		highSpeedSteerAngle = 1;
		
		// Below topSpeed, torque is applied and any front brake from HandBrake is released. At or
		// above topSpeed, torque is cut so the car coasts.
		if (currentSpeed < topSpeed)	
		{
			wheelRR.motorTorque = maxTorque;
			wheelRL.motorTorque = maxTorque;
			wheelFR.brakeTorque = 0f;
			wheelFL.brakeTorque = 0f;
			
		}
		else
			MoveForward2();
		
	}
	public void MoveForward2()
	{
			wheelRR.motorTorque = 0f;
			wheelRL.motorTorque = 0f;
	}
	public void MoveForward1()
	{
		// Negating both limits makes the steering helpers turn the wheels the other way while
		// backing up.
		lowSpeedSteerAngle = -20;
		highSpeedSteerAngle = -1;
		wheelRR.motorTorque = -maxTorque;
		wheelRL.motorTorque = -maxTorque;
		wheelFR.brakeTorque = 0f;
		wheelFL.brakeTorque = 0f;
	}
	public void turn()
	{
		// Mathf.Lerp clamps the factor to 0..1. Example with the forward limits: at 20 units/s and
		// highestSpeed 40 the factor is 0.5, giving 10 + (1 - 10) * 0.5 = 5.5 degrees. At 40 or
		// more it stays at 1 degree.
		float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
		float currentCarSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
		wheelFL.steerAngle = currentCarSteerAngle;
		wheelFR.steerAngle = currentCarSteerAngle;
		cont1 = false;
	}
	
	public void HandBrake()
	{
		// Only the front wheels brake. With motor torque at 0, FixedUpdate also adds the coasting
		// drag on the rear unless the Vertical axis is held.
		wheelFR.brakeTorque =  maxBreakTorque;
		wheelFL.brakeTorque = maxBreakTorque;
		wheelRR.motorTorque = 0f;
		wheelRL.motorTorque = 0f;
		
	}
	
	public void turn1()
	{
		float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
		float currentCarSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
		wheelFL.steerAngle = -currentCarSteerAngle;
		wheelFR.steerAngle = -currentCarSteerAngle;
		cont = false;
	}
	
	public void turn2()
	{
		wheelFL.steerAngle = 0;
		wheelFR.steerAngle = 0;
	}
	
	public void turn3()
	{
		wheelFL.steerAngle = 0;
		wheelFR.steerAngle = 0;
	}
	public void FixedUpdate()
	{	
		
		// Evaluated left to right, 2*22/7 is integer arithmetic and gives 6 before the float
		// factors. Example: radius 0.5 and rpm 500 give 6 * 0.5 * 500 * 60 / 1000 = 90.
		currentSpeed = 2*22/7*wheelRL.radius*wheelRL.rpm*60/1000;
		// Reversing reads as a positive speed too.
		currentSpeed = Mathf.Abs(currentSpeed);
		currentSpeed = Mathf.Round(currentSpeed);
		speedLabel.text = "Speed " + currentSpeed+"km/h";
		// Distance only accumulates while the rear wheel turns.
		if(currentSpeed>0 && currentSpeed!=0)
		{
			// The key is written and read straight back, so distance1 equals the running total in
			// dis. The total lives in dis, and the write after this block overwrites the key with
			// this step's amount only.
			PlayerPrefs.SetFloat("Distance Covered", dis);
			distance1 = PlayerPrefs.GetFloat("Distance Covered");
			// This step's distance in km is speed in km/h times the step's seconds divided by
			// 3600. Example: 72 km/h for 100 s adds up to 2 km.
			distance = currentSpeed*Time.deltaTime/3600;
			dis = distance + distance1;
			distanceLabel.text = "Distance " + System.Math.Round(dis,2) + " km ";
			showdis.text = "Distance " + System.Math.Round(dis,2) + " km ";
		}
	
		PlayerPrefs.SetFloat("Distance Covered", distance);
		// With no throttle input (the Vertical axis or a drive button's motor torque) the rear
		// wheels slip and get a constant braking torque, so the car coasts down instead of rolling
		// freely; throttle gives the saved grip back.
		if(!Input.GetButton ("Vertical") && wheelRR.motorTorque == 0)
		{	
			setSlip(slipForwardFriction, slipSidewayFriction);
			wheelRR.brakeTorque = deccelerationSpeed;
			wheelRL.brakeTorque = deccelerationSpeed;
		}
		else
		{
			setSlip(myForwardFriction, mySidewayFriction);
			wheelRR.brakeTorque = 0;
			wheelRL.brakeTorque = 0;
			
		}
		
	}
	
	IEnumerator wait()
	{
		// WaitForSeconds runs on scaled time, so under a frozen timeScale the banner stays
		// visible.
		yield return new WaitForSeconds(0.5f);
		checkPoint.enabled = false;
	}
	public void Update()
	{	
		// Update tests elapsed before recomputing it at the end, so every check sees the previous
		// frame's value.
		if(elapsed >=360 && !checkPointFinished && !n1)
		{
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled = true;
			rs.enabled=true;
			showach.enabled = true;
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;
			pau.enabled = false;
		}
		else if(checkPointFinished && elapsed>=200 && n2==0)
		{
			n2=1;
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled = true;
			rs.enabled=true;
			showach.enabled = true;
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;
			n1=true;
			pau.enabled = false;
		}
		
		// Exceeding the default topSpeed of 150 is needed to reach this; MoveForward stops driving
		// at topSpeed.
		if(currentSpeed>=180)
		{
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled = true;
			rs.enabled=true;
			showach.enabled = true;
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;
			pau.enabled = false;
		}
		
		
		// checkPointAchieved is set outside this class. Missing it by 40 s ends the round every
		// frame. Reaching it in time sets m1, which switches the deadline check off for good.
		if((elapsed >= 40) && (!checkPointAchieved) && !m1)
		{
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled = true;
			rs.enabled=true;
			showach.enabled = true;
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;
			pau.enabled = false;
		}
		else if(checkPointAchieved && elapsed <= 40 && cc ==0)
		{
			// achievement is static and is set back to 50 in Awake, so each run starts at 50.
			achievement +=100;
			// cc stops the reward repeating; clearing the flag below also keeps later frames out
			// of this branch.
			cc=1;
			checkPoint.enabled = true;
			StartCoroutine(wait());
			checkPointAchieved = false;
			m1 = true;
		}
		
		
		if((elapsed >= 180) && (!checkPointAchieved1) && !m2)
		{
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled = true;
			rs.enabled=true;
			showach.enabled = true;
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;
			pau.enabled = false;
		}
		else if(checkPointAchieved1 && elapsed <= 180 && cc1 ==0)
		{
			achievement +=100;
			cc1 = 1;
			checkPoint.enabled = true;
			StartCoroutine(wait());
			checkPointAchieved1 = false;
			m2=true;
		}
		
		if((elapsed >= 210) && (!checkPointAchieved2) && !m3)
		{
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled = true;
			rs.enabled=true;
			showach.enabled = true;
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;
			pau.enabled = false;
		} 
		else if(checkPointAchieved2 && elapsed <= 210 && cc2 ==0)
		{
			achievement +=100;
			cc2=1;
			// Only this checkpoint and the end screen may show the interstitial; whichever comes
			// first uses Adtogle up.
			if(Adtogle == 1 && HZInterstitialAd.isAvailable("default"))
			{
				HZInterstitialAd.show("default");
				Adtogle = 2;
			}
			checkPoint.enabled = true;
			StartCoroutine(wait());
			checkPointAchieved2 = false;
			m3=true;
		}
		
		if(MainMenu.b==1)
		{
			acc= Input.acceleration.x;
			// Tilt beyond ±0.2 steers with the same speed-scaled angle as turn and turn1; inside
			// that dead zone the wheels center.
			if(acc<-0.2f)
			{
				float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
				float currentCarSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
				wheelFL.steerAngle = -currentCarSteerAngle;
				wheelFR.steerAngle = -currentCarSteerAngle;
			}
			if(acc>0.2)
			{
				float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
				float currentCarSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
				wheelFL.steerAngle = currentCarSteerAngle;
				wheelFR.steerAngle = currentCarSteerAngle;
			}
			if(acc>=-0.2 && acc<=0.2)
			{
				wheelFL.steerAngle = 0;
				wheelFR.steerAngle = 0;
			}
		}
			
		elapsed = Time.time - t;
		timerLabel.text = "Time " + Mathf.Round(elapsed);
		showtime.text = "Time " + Mathf.Round(elapsed);
		showach.text = "Points :"+achievement;
		
		
		// Reapplied every frame, so a changed centerOfMAss takes effect during play.
		rigidbody.centerOfMass = centerOfMAss;
		// Degrees this frame are rpm / 60 * 360 * deltaTime. Example: 60 rpm at a 0.02 s frame
		// turns the mesh 7.2 degrees.
		wheelFLTrans.Rotate(wheelFL.rpm/60*360*Time.deltaTime,0,0); 
		wheelFRTrans.Rotate(wheelFR.rpm/60*360*Time.deltaTime,0,0); 
		wheelRLTrans.Rotate(wheelRL.rpm/60*360*Time.deltaTime,0,0); 
		wheelRRTrans.Rotate(wheelRR.rpm/60*360*Time.deltaTime,0,0); 
		// Keeps the rolling angle on x, takes y from the collider's steer angle, and zeroes z so
		// the mesh follows steering.
		wheelFLTrans.transform.localEulerAngles = new Vector3(wheelFLTrans.localEulerAngles.x,
		wheelFL.steerAngle,
		0);
		wheelFRTrans.transform.localEulerAngles = new Vector3(wheelFRTrans.localEulerAngles.x,
		wheelFR.steerAngle, 
		0);
		eulerTest = wheelFLTrans.localEulerAngles;
		// The end screen stays enabled once shown, so this is checked every frame. Adtogle limits
		// it to one showing.
		if(gameOver.enabled && Adtogle==1 && HZInterstitialAd.isAvailable ("default"))
		{
			HZInterstitialAd.show("default");
			Adtogle = 2;
		}
	}
}
