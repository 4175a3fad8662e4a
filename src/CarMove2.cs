/*
 * Drives a four-wheeled car through WheelColliders and runs a timed checkpoint race, with pause,
 * game-over and ad screens built from UI sprites and labels. Start finds the UI by object name,
 * hides the panels, records the start time and saves the rear wheels' normal grip. The public
 * drive, brake and turn methods set motor, brake and steering values on the colliders. FixedUpdate
 * turns the rear-left wheel's rpm into a displayed speed, adds up distance, and makes the rear
 * wheels slip and brake when there is no throttle. Update checks the race clock against the
 * checkpoint deadlines, ends the game by setting Time.timeScale to zero, steers from device tilt
 * when MainMenu.b is 1, and spins the wheel meshes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class CarMove2 : MonoBehaviour {
	/// <summary>
	/// Allows one interstitial ad per run: it starts at 1 and is set to 2 once an interstitial is
	/// shown, at the third checkpoint or on game over.
	/// </summary>
	private int Adtogle ;
    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelRL;
    public WheelCollider wheelRR;


	void Awake() {
	}
	
    public Transform wheelFLTrans;
    public Transform wheelFRTrans;
    public Transform wheelRLTrans;
    public Transform wheelRRTrans;


    public float maxTorque = 82;
    public float highestSpeed = 40;
    /// <summary>
    /// Steering range for turn, turn1 and tilt steering: lerped from this angle at standstill to
    /// highSpeedSteerAngle at highestSpeed. MoveForward and MoveForward1 rewrite both values, and
    /// reverse flips their sign.
    /// </summary>
    private float lowSpeedSteerAngle = 20;
    private float highSpeedSteerAngle = 1;
    public float deccelerationSpeed = 60;
    private float maxBreakTorque = 100;
    public float topSpeed = 150;
    public float currentSpeed;
    private bool braked;
    private float mySidewayFriction;
    private float myForwardFriction;
    private float slipSidewayFriction;
    private float slipForwardFriction;

    Vector3 eulerTest;
    public Vector3 centerOfMAss;
	private bool cont;
	private bool cont1;
    public float t;
	public float elapsed;
	public float distance;
	public float distance1;
	private float dis;
	private UILabel timerLabel ;
	private UILabel distanceLabel ;
	private UILabel speedLabel ;
	private UILabel showtime ;
	private UILabel showdis ;
	private UILabel showach ;
	public int p = 1;
	/// <summary>
	/// Static, so it outlives a scene reload; Start sets it back to 50 for each run.
	/// </summary>
	public static int achievement = 50;
	private float acc;



	public Texture2D SpeedOMeterDial;     
	public Texture2D SpeedOMeterNeedle;
	private int count;		


	private int cc ;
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

	/// <summary>
	/// Checkpoint flags are public, so the checkpoint triggers can set them. Each cc, cc1 and cc2
	/// makes sure its 100-point award happens only once. Each m1, m2 and m3 turns off its
	/// checkpoint's timeout once that checkpoint is reached.
	/// </summary>
	public bool checkPointAchieved ;
	public bool checkPointAchieved1;
	public bool checkPointAchieved2;
	public bool checkPointFinished;
	private bool m1;
	private bool m2 ;
	private bool m3 ;
	private bool n1;
	private int n2;
	
	// Use this for initialization
	void Start () {
		Adtogle = 1;
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch("default");
		HZInterstitialAd.fetch("default");
		// achievement is static, so restarting the scene would keep the old score without this
		// reset.
		checkPointAchieved = false;
		achievement = 50;
		if(SoundCont.c==1){
		GetComponent<AudioSource>().enabled=false;}
	
		// GameObject.Find returns null when no object has that name, so each lookup here throws in
		// Start if the scene lacks the named UI object.
		leftcont = GameObject.Find ("Lefttt").GetComponent<UISprite> ();
		rightcont = GameObject.Find ("Righttt").GetComponent<UISprite> ();
	if(MainMenu.b==1){
		leftcont.enabled=false;
		rightcont.enabled =false;
	}

		paus= GameObject.Find ("PausePanelll").GetComponent<UISprite> ();
		pau= GameObject.Find ("Pauseee").GetComponent<UISprite> ();
		res= GameObject.Find ("Resumeee").GetComponent<UISprite> ();
		restart = GameObject.Find ("Restarttt").GetComponent<UISprite> ();
		quit = GameObject.Find ("Quittt").GetComponent<UISprite> ();
		gameOver = GameObject.Find ("GameOverPPP").GetComponent<UISprite> ();
		rs = GameObject.Find ("RestartAgainnn").GetComponent<UISprite> ();
		checkPoint=GameObject.Find("CheckPointtt").GetComponent<UISprite> ();
		
		paus.enabled = false;
		res.enabled = false;
		restart.enabled = false;
		quit.enabled = false;
		gameOver.enabled = false;
		rs.enabled = false;
		checkPoint.enabled =false;

		
		pos = this.gameObject.transform.position;
		rot = this.gameObject.transform.rotation;
		
		speedLabel = GameObject.Find("Speeddd").GetComponent<UILabel>();
		timerLabel = GameObject.Find("Timerrr").GetComponent<UILabel>();
		distanceLabel = GameObject.Find("Distanceee").GetComponent<UILabel>();
		showtime = GameObject.Find("TimeTakennn").GetComponent<UILabel>();
		showdis = GameObject.Find("DistanceMoveee").GetComponent<UILabel>();
		showach = GameObject.Find("Achieveddd").GetComponent<UILabel>();
		showtime.enabled = false;
		showdis.enabled=false;
		showach.enabled=false;
		
		leftcont = GameObject.Find ("Lefttt").GetComponent<UISprite> ();
		rightcont = GameObject.Find ("Righttt").GetComponent<UISprite> ();
		// Race start time; Update measures elapsed from it in scaled time, so the clock stops
		// while timeScale is 0.
		t = Time.time;
		GetComponent<Rigidbody>().centerOfMass = centerOfMAss;
        // Must run before the first FixedUpdate, because setSlip overwrites the rear stiffness
        // that setValues saves as the normal grip.
        setValues();
    }
	
	/// <summary>
	/// Shows a video ad when one is cached, then the pause panel, and freezes physics and the race
	/// clock by setting timeScale to 0.
	/// </summary>
	public void pausing()
	{
		if(HZVideoAd.isAvailable("default"))
		{
			HZVideoAd.show("default");
		}                                                                     
		paus.enabled = true;
		res.enabled = true;
		restart.enabled = true;
		quit.enabled = true;
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// timeScale is reset before loading because it stays at 0 across scene loads when the game was
	/// paused.
	/// </summary>
	public void quiting()
	{
		Time.timeScale = 1;
		Application.LoadLevel(1);
	}
	
	public void ress()
	{
		Time.timeScale = 1;
		paus.enabled = false;
		res.enabled = false;
		restart.enabled = false;
		quit.enabled = false;
	}
	
	public void restarting()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void replay()
	{
		Application.LoadLevel(1);
		Time.timeScale = 1;
	}
    /// <summary>
    /// Saves wheelRR's stiffness as the grip for both rear wheels. The slip values are far lower,
    /// so coasting rear wheels barely grip.
    /// </summary>
    public void setValues()
    {
		myForwardFriction = wheelRR.forwardFriction.stiffness;
		
		mySidewayFriction = wheelRR.sidewaysFriction.stiffness;
		slipForwardFriction = 0.04f;
        slipSidewayFriction = 0.08f;
    }


    /// <summary>
    /// Only the rear wheels' stiffness changes; the front wheels keep their own friction. Each
    /// curve is copied, edited and assigned back, because WheelFrictionCurve is a struct.
    /// </summary>
    public void setSlip(float currentForwardFriction, float currentSidewayFriction)
    {
        var rightForward = wheelRR.forwardFriction;
		rightForward.stiffness = currentForwardFriction;
		wheelRR.forwardFriction = rightForward;
		  
		var leftForward = wheelRL.forwardFriction;
		leftForward.stiffness = currentForwardFriction;
		wheelRL.forwardFriction = leftForward;

		var rightSideways = wheelRR.sidewaysFriction;
		rightSideways.stiffness = currentSidewayFriction;
		wheelRR.sidewaysFriction = rightSideways;
		
		var leftSideways = wheelRL.sidewaysFriction;
		leftSideways.stiffness = currentSidewayFriction;
		wheelRL.sidewaysFriction = leftSideways;
    }

    public void MoveForward()
    {
        lowSpeedSteerAngle = 20;
        highSpeedSteerAngle = 1;
        // Torque is applied only below topSpeed, and cut at or above it; the brake torques are
        // cleared too, so a previous handbrake does not hold the front wheels.
        if (currentSpeed < topSpeed)
        {
            wheelRR.motorTorque = maxTorque;
            wheelRL.motorTorque = maxTorque;
            wheelFR.brakeTorque = 0;
            wheelFL.brakeTorque = 0;
        }
        else
            MoveForward2();
    }
 
    public void MoveForward2()
    {
        wheelRR.motorTorque = 0;
        wheelRL.motorTorque = 0;

        

    }
    /// <summary>
    /// Reverse: negative torque on the rear wheels. The steer angles are also negated, so the same
    /// turn input steers the other way while backing up.
    /// </summary>
    public void MoveForward1()
    {
        lowSpeedSteerAngle = -20;
        highSpeedSteerAngle = -1;
        wheelRR.motorTorque = -maxTorque;
        wheelRL.motorTorque = -maxTorque;
        wheelFR.brakeTorque = 0;
        wheelFL.brakeTorque = 0;
    }
 
    public void turn()
    {
        // speedFactor grows with speed, and Mathf.Lerp clamps it to 0..1. With highestSpeed 40 and
        // speed 20, Lerp(20, 1, 0.5) gives 10.5 degrees; at 40 or more it stays at 1 degree.
        float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / highestSpeed;
        float steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
        wheelFL.steerAngle = -steerAngle;
        wheelFR.steerAngle = -steerAngle;
        cont1 = false;
    }

    /// <summary>
    /// Brakes only the front wheels and cuts drive. Cutting drive also makes FixedUpdate switch the
    /// rear wheels to the slip-and-brake coasting state.
    /// </summary>
    public void HandBrake()
    {
        wheelFR.brakeTorque = maxBreakTorque;
        wheelFL.brakeTorque = maxBreakTorque;
        wheelRR.motorTorque = 0;
        wheelRL.motorTorque = 0;
    }

    public void turn1()
    {
        float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / highestSpeed;
        float steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
        wheelFL.steerAngle = steerAngle;
        wheelFR.steerAngle = steerAngle;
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

        // The speed comes from the rear-left wheel's rpm and radius alone, and its sign is
        // flipped. Example: radius 0.5 and rpm -100 give 6*0.5*(-100)*60/1000 = -18, which is
        // shown as 18.
        currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
        Mathf.Abs(currentSpeed);
        currentSpeed = Mathf.Round(-currentSpeed);
        speedLabel.text = "Speed " + currentSpeed + "km/h";
		// Distance adds up only while the shown speed is positive. Saving dis and reading it back
		// makes distance1 equal the running total, so dis grows by one step's distance each
		// physics step.
		if(currentSpeed>0&&currentSpeed!=0){
		
		PlayerPrefs.SetFloat("Distance Covered",dis);
		distance1 = PlayerPrefs.GetFloat("Distance Covered");
		// Speed times this step's seconds, divided by 3600, is the step's distance in km.
		// Example: 72 km/h for 50 s adds up to 1 km.
		distance = currentSpeed*Time.deltaTime/3600;
		dis = distance+distance1;
		Mathf.Abs(dis);
		distanceLabel.text = "Distance " + System.Math.Round((dis),2) + " km ";
		showdis.text = "Distance " + System.Math.Round((dis),2) + " km ";
		
		}
		// Stores only this step's distance under the same key; the next positive-speed step writes
		// the running total back before reading it.
		PlayerPrefs.SetFloat("Distance Covered",distance);
	  
        // With no throttle input (the Vertical axis or a drive button's motor torque) the rear
        // wheels slip and get a constant brake torque, so the car coasts to a stop instead of
        // rolling freely; throttle gives the saved grip back.
        if (!Input.GetButton("Vertical") && wheelRR.motorTorque == 0)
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
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the checkpoint banner stays up if the game pauses or
	/// ends within the half second.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds(0.5f);
		checkPoint.enabled = false;
	}
	
	
    public void Update()
    {
		// Overall limit: 360 s without checkPointFinished ends the game. n1 is set only in the
		// finished branch below, so that branch turns off this check.
		if(elapsed>=360 && checkPointFinished == false && n1 ==false)
		{
			
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled=true;
			rs.enabled =true;
			showach.enabled=true;
			Time.timeScale = 0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled = false;
			
			
		}else if(checkPointFinished == true && elapsed>=200 && n2==0)
		{
		n2 = 1;
		gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled=true;
			rs.enabled =true;
			showach.enabled=true;
			Time.timeScale = 0;
			GetComponent<AudioSource>().enabled=false;
			n1 = true;
			pau.enabled = false;
			

		}	
		// Reaching 180 km/h either way also ends the game.
		if(currentSpeed>=180||currentSpeed<=-180)
		{
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled=true;
			rs.enabled =true;
			showach.enabled=true;
			Time.timeScale = 0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled = false;
			
			
		}
		
		// Each checkpoint has a deadline: 40, 180 or 210 seconds after start. Missing one ends the
		// game; reaching it in time awards 100 points once and clears its flag.
		if(elapsed>=40 && checkPointAchieved == false && m1 ==false)
		{
		gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled=true;
			rs.enabled =true;
			showach.enabled=true;
			Time.timeScale = 0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled = false;
			
		}else if(checkPointAchieved == true && elapsed<=40 && cc ==0)
		{
			achievement = achievement + 100;
			cc = 1;
			checkPoint.enabled = true;
			StartCoroutine(wait());

			checkPointAchieved = false;
			m1 = true;
		}
		
		if(elapsed>=180 && checkPointAchieved1 == false && m2 ==false)
		{
			
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled=true;
			rs.enabled =true;
			showach.enabled=true;
			Time.timeScale = 0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled = false;
			
		}else if(checkPointAchieved1 == true && elapsed<=180 && cc1 ==0)
		{
			achievement = achievement + 100;
			cc1 = 1;
			checkPoint.enabled = true;
			StartCoroutine(wait());
			
			checkPointAchieved1 = false;
			m2 = true;
		}	
		
		
		if(elapsed>=210 && checkPointAchieved2 == false && m3 ==false)
		{
			
			gameOver.enabled = true;
			showtime.enabled = true;
			showdis.enabled=true;
			rs.enabled =true;
			showach.enabled=true;
			Time.timeScale = 0;
			GetComponent<AudioSource>().enabled=false;
			pau.enabled = false;

			
		}else if(checkPointAchieved2 == true && elapsed<=210 && cc2 ==0)
		{
			achievement = achievement + 100;
			cc2 = 1;
				if(Adtogle==1&& HZInterstitialAd.isAvailable("default"))
				{
					HZInterstitialAd.show("default");
					Adtogle = 2;
				}
			checkPoint.enabled = true;
			StartCoroutine(wait());
			
			checkPointAchieved2 = false;
			m3 = true;
		}
		
		
		// Tilt steering replaces the on-screen buttons that Start hides when MainMenu.b is 1. Tilt
		// beyond ±0.2 steers with the same speed-scaled angle as turn and turn1, and the band
		// between them centres the wheels.
		if(MainMenu.b==1){
		acc = Input.acceleration.x;
		
		if (acc < -0.2f)
		{
			float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / highestSpeed;
       		float steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
        	wheelFL.steerAngle = steerAngle;
        	wheelFR.steerAngle = steerAngle;
		}
		
		if(acc>0.2){
			float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / highestSpeed;
        float steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
        wheelFL.steerAngle = -steerAngle;
        wheelFR.steerAngle = -steerAngle;
		}
		
		if((acc>=-0.2 && acc<=0.2)){
			wheelFL.steerAngle =0;
       		 wheelFR.steerAngle = 0;
		}
		}
		
		
		
		elapsed = Time.time - t;
		timerLabel.text = "Time " + Mathf.Round(elapsed);
		showtime.text ="Time " + Mathf.Round(elapsed);
		showach.text="Points :" +achievement;
		GetComponent<Rigidbody>().centerOfMass = centerOfMAss;
        // rpm/60 gives turns per second and ×360 gives degrees, scaled by frame time. Example: 120
        // rpm at a 0.02 s frame turns the mesh 14.4 degrees.
        wheelFLTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheelFRTrans.Rotate(wheelFR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheelRLTrans.Rotate(wheelRL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheelRRTrans.Rotate(wheelRR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheelFLTrans.transform.localEulerAngles = new Vector3(wheelFLTrans.localEulerAngles.x, wheelFLTrans.localEulerAngles.y, wheelFLTrans.localEulerAngles.z);
        wheelFRTrans.transform.localEulerAngles = new Vector3(wheelFRTrans.localEulerAngles.x, wheelFRTrans.localEulerAngles.y, wheelFRTrans.localEulerAngles.z);
        eulerTest = wheelFLTrans.localEulerAngles;
		// The interstitial is shown on game over only if none was shown at the third checkpoint.
		if(gameOver.enabled == true)
		{
			if(Adtogle == 1 && HZInterstitialAd.isAvailable("default"))
			{
				HZInterstitialAd.show("default");
				Adtogle = 2;
			}
		}
		
    }
}
