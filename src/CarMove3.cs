/*
 * Drives a rear-wheel-drive car through four WheelColliders and runs a timed checkpoint race
 * around it. Public input methods (MoveForward, MoveForward1, turn, turn1, HandBrake and others)
 * set wheel torque and steering. FixedUpdate derives speed from the rear-left wheel, adds up
 * distance and switches the rear tyres between grip and slip. Update checks the deadlines, awards
 * points, steers by tilt when that is enabled, and spins the wheel meshes. Start must run first:
 * it finds the UI objects by name, records the start time and captures the tyre stiffness that
 * FixedUpdate restores. A game over or a pause sets Time.timeScale to 0, and only the resume,
 * restart and quit methods set it back to 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System;
 
public class CarMove3 : MonoBehaviour {
	/// <summary>
	/// 1 until an interstitial has shown, then 2, so this limits interstitials to one per run; the
	/// pause video ad is not gated by it.
	/// </summary>
	private int Adtogle;
	public float maxTorque = 82f;
	/// <summary>
	/// Only scales steering: velocity magnitude divided by this is the Lerp factor, so at or above
	/// it the angle is highSpeedSteerAngle.
	/// </summary>
	public float highestSpeed = 40f;
	/// <summary>
	/// Forward values; MoveForward1 switches these to -20 and -1 for reverse, and MoveForward sets
	/// them back.
	/// </summary>
	private float lowSpeedSteerAngle = 15f;
	private float highSpeedSteerAngle = 1f;
	public WheelCollider  wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	/// <summary>
	/// Brake torque on both rear wheels while coasting, applied in FixedUpdate.
	/// </summary>
	public float deccelerationSpeed = 60f;
	private float maxBreakTorque = 100f;
	/// <summary>
	/// MoveForward cuts drive torque at or above this, while Update ends the run at ±180.
	/// </summary>
	public float topSpeed = 150f;
	
	public int p = 1;
 
	
	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;
	public float currentSpeed;
	private bool braked = false;
	private float mySidewayFriction;
	private float myForwardFriction;
	private float slipSidewayFriction;
	private float slipForwardFriction;
	
	Vector3 eulerTest;
 
	
	public Vector3 centerOfMAss;
	/// <summary>
	/// Static, so it outlives scene reloads; Start resets it to 50, and each of the three
	/// checkpoints adds 100, for at most 350.
	/// </summary>
	public static int achievement = 50;
 
	bool cont;
	bool cont1;
	
	
	/// <summary>
	/// Time.time at Start. Time.time is scaled time, so elapsed stops growing while timeScale is 0.
	/// </summary>
	public float t;
	
	public float elapsed;
	public float distance;
 
	public float distance1;
	/// <summary>
	/// Running distance in km, carried between physics steps.
	/// </summary>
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
 
	/// <summary>
	/// Each is 0 until its checkpoint's 100 points are added, then 1, so the points are never added
	/// twice.
	/// </summary>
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
	
	/// <summary>
	/// Set true by the Checkpoint, Checkpoint1, Checkpoint2 and Finish trigger scripts; Update
	/// clears the three checkpoint flags once it has scored them.
	/// </summary>
	public bool checkPointAchieved;
	public bool checkPointAchieved1;
	public bool checkPointAchieved2;
	public bool checkPointFinished;
	 /// <summary>
	 /// Mark a checkpoint as scored, so its deadline check stays off after its flag has been
	 /// cleared.
	 /// </summary>
	 bool m1;
	bool m2;
	bool m3; 
	/// <summary>
	/// n1 turns off the 360 s timeout once the finish panel has shown; n2 makes that panel show
	/// only once.
	/// </summary>
	bool n1;
	
	int n2;
	
	
	void Awake () {
	}
	// Use this for initialization
	void Start () {
		Adtogle=1;
		// The ad SDKs are started and ads prefetched so that isAvailable can report true later, in
		// pausing and Update.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch("default");
		HZInterstitialAd.fetch("default");
		checkPointAchieved = false;
		// Reset because the field is static and still holds the previous run's score.
		achievement = 50;
		
		/*SOUND*/
		
		if(SoundCont.c==1)
		{
			gameObject.GetComponent<AudioSource>().enabled=false;
		}
		
		
		// Each GameObject.Find needs an object of exactly that name in the scene; if it is absent,
		// GetComponent is called on null and Start throws, leaving later fields unset.
		leftcont =GameObject.Find("Lefttt1").GetComponent<UISprite>();
		rightcont=GameObject.Find("Righttt1").GetComponent<UISprite>();
		
		// With tilt steering (MainMenu.b == 1) the on-screen left and right buttons are hidden.
		if(MainMenu.b==1)
		{
			leftcont.enabled=false;
		rightcont.enabled=false;
		}
		paus=GameObject.Find("PausePanelll1").GetComponent<UISprite>();
		pau=GameObject.Find("Pauseee1").GetComponent<UISprite>();
		
		res=GameObject.Find("Resumeee1").GetComponent<UISprite>();
		restart=GameObject.Find("Restarttt1").GetComponent<UISprite>();
		quit=GameObject.Find("Quittt1").GetComponent<UISprite>();
		gameOver=GameObject.Find("GameOverPPP1").GetComponent<UISprite>();
		rs=GameObject.Find("RestartAgainnn1").GetComponent<UISprite>();
		
		checkPoint=GameObject.Find("CheckPointtt1").GetComponent<UISprite>();
		paus.enabled=false;
		
		res.enabled=false;
		restart.enabled=false;
		quit.enabled=false;
		 
		gameOver.enabled=false;
		rs.enabled=false;
		checkPoint.enabled=false;
		
		pos= gameObject.transform.position;
		rot=gameObject.transform.rotation;
		
		speedLabel=GameObject.Find("Speeddd1").GetComponent<UILabel>();
		timerLabel=GameObject.Find("Timerrr1").GetComponent<UILabel>();
		distanceLabel=GameObject.Find("Distanceee1").GetComponent<UILabel>();
		
		showtime=GameObject.Find("TimeTakennn1").GetComponent<UILabel>();
		showdis=GameObject.Find("DistanceMoveee1").GetComponent<UILabel>();
		showach=GameObject.Find("Achieveddd1").GetComponent<UILabel>();
		
		showtime.enabled=false;
		showdis.enabled=false;
		
		showach.enabled=false;
		
		
		
		
		leftcont =GameObject.Find("Lefttt1").GetComponent<UISprite>();
		rightcont=GameObject.Find("Righttt1").GetComponent<UISprite>();
		
		
		t=Time.time;
		
		
		
			rigidbody.centerOfMass = centerOfMAss;
			// Must run before the first FixedUpdate, which restores the stiffness captured here;
			// Unity calls Start before it.
			setValues();	
	
	} // end of start()
	
	/// <summary>
	/// Shows a video ad if one is ready, then opens the pause menu; timeScale 0 stops physics,
	/// stops elapsed from growing and holds the checkpoint banner's timer.
	/// </summary>
	public void pausing()
	{
		   if (HZVideoAd.isAvailable("default")) {
			 HZVideoAd.show("default");
          }
		paus.enabled=true;
		
		res.enabled=true;
		restart.enabled=true;
		quit.enabled=true;
		
		
		Time.timeScale=0;
		// Pause menu SHOW
	}
	
	public void quiting()
	{
		Time.timeScale=1;
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Gameplay resumes here, in restarting, in replay, or in quiting; closing the pause menu any
	/// other way leaves the game frozen.
	/// </summary>
	public void ress()
	{
		Time.timeScale = 1;
		
		paus.enabled=false;
		res.enabled=false;
		restart.enabled=false;
		quit.enabled=false;
		
		//HIDE menu of pause
	}
	
	public void restarting()
	{
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void replay()
	{
		
		Application.LoadLevel(1);//go to start screen; 
		Time.timeScale=1;
	}
	
	 /// <summary>
	 /// Takes the rear-right tyre's inspector stiffness as the grip values and sets the slip values
	 /// used while coasting.
	 /// </summary>
	 public void setValues() {
            // default stiffness for various grip conditions
            myForwardFriction = wheelRR.forwardFriction.stiffness;
            mySidewayFriction = wheelRR.sidewaysFriction.stiffness;
		
            slipForwardFriction = 0.04f;
            slipSidewayFriction = 0.08f;
        }
 
 
        /**
         * The setSlip method is used to set the stiffness of the tires.
         * 
         * @param currentForwardFriction The current forward stiffness
         * @param currentSidewayFriction The current sideways stiffness
         */
        public void setSlip(float currentForwardFriction, float currentSidewayFriction) {
            // WheelFrictionCurve is a struct, so each curve is copied, edited and assigned back;
            // editing the copy alone would change nothing. Only the rear wheels are touched.
            WheelFrictionCurve wheelFriction = wheelRR.forwardFriction;
            wheelFriction.stiffness = currentForwardFriction; // set the stifness to the current
            wheelRR.forwardFriction = wheelFriction; // apply the stiffness to that wheel
 
            wheelFriction = wheelRL.forwardFriction;
            wheelFriction.stiffness = currentForwardFriction; // do it again for the other wheel
            wheelRL.forwardFriction = wheelFriction;
 
            wheelFriction = wheelRR.sidewaysFriction;
            wheelFriction.stiffness = currentSidewayFriction;
            wheelRR.sidewaysFriction = wheelFriction;
 
            wheelFriction = wheelRL.sidewaysFriction;
            wheelFriction.stiffness = currentSidewayFriction;
            wheelRL.sidewaysFriction = wheelFriction;
        }
	 
	 
	    /// <summary>
	    /// This restores the forward steering range that reverse inverts. Torque is applied only
	    /// below topSpeed, and cut at or above it.
	    /// </summary>
	    public void MoveForward () {
			lowSpeedSteerAngle=15;
highSpeedSteerAngle=1;
	        if (currentSpeed < topSpeed) {
	            wheelRR.motorTorque = maxTorque;
	            wheelRL.motorTorque = maxTorque;
	            // Releases any front brake torque left by HandBrake.
	            wheelFR.brakeTorque = 0;
	            wheelFL.brakeTorque = 0;
	        } else {
	            MoveForward2();
	        }
    }
	    /// <summary>
	    /// With rear drive torque at zero, FixedUpdate coasts the car with slip friction unless
	    /// Vertical is held.
	    /// </summary>
	    public void MoveForward2 () {
	        wheelRR.motorTorque = 0;
	        wheelRL.motorTorque = 0;
     }
	    public void MoveForward1 () {
			
			// Reverse steering: at half of highestSpeed, Lerp(-20, -1, 0.5) = -10.5, so turn
			// steers the other way while reversing.
			lowSpeedSteerAngle=-20;
highSpeedSteerAngle=-1;
			
	        wheelRR.motorTorque = -maxTorque;
	        wheelRL.motorTorque = -maxTorque;
	        wheelFR.brakeTorque = 0;
	        wheelFL.brakeTorque = 0;
       }
	    public void turn() {
	        // Lerp clamps its factor to 0..1. For example, 20 with highestSpeed 40 gives 0.5 and
	        // Lerp(15, 1, 0.5) = 8 degrees; at 40 or faster the angle is 1 degree.
	        float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
	        float currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
	        wheelFL.steerAngle = currentSteerAngle;
	        wheelFR.steerAngle = currentSteerAngle;
	        cont1=false;
     }
 
     /**
      * The HandBrake method does a simple hand break
      */
	    public void HandBrake () {
	        // Brakes only the front wheels and removes rear drive, so FixedUpdate's coasting
	        // branch also brakes the rear unless Vertical is held.
	        wheelFR.brakeTorque = maxBreakTorque;
	        wheelFL.brakeTorque = maxBreakTorque;
	        wheelRR.motorTorque = 0;
	        wheelRL.motorTorque = 0;
     }
	
	
	   /// <summary>
	   /// Mirrors turn with the negated angle.
	   /// </summary>
	   public void turn1() {
	        float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
	        float currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
	        wheelFL.steerAngle = -currentSteerAngle;
	        wheelFR.steerAngle = -currentSteerAngle;
	        cont=false;
        }
	
	   /// <summary>
	   /// turn2 and turn3 both centre the front wheels.
	   /// </summary>
	   public void turn2() {
	        wheelFL.steerAngle = 0f;
	        wheelFR.steerAngle = 0f;
       }
	   public void turn3() {
	        wheelFL.steerAngle = 0f;
	        wheelFR.steerAngle = 0f;
       }
	
	
	
	public void FixedUpdate () {
		
		  // For example, radius 0.5 and 500 rpm give 6 × 0.5 × 500 × 60 / 1000 = 90, shown as
		  // km/h. Negative rpm in reverse gives a negative speed.
		  currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
 
			
		  currentSpeed = Mathf.Round (currentSpeed);
		
		
		        			speedLabel.text="Speed "+currentSpeed+"km/h";
		
		
		// Distance adds up only while speed is positive, so reversing adds none.
		if(currentSpeed>0)
		{
			if(currentSpeed!=0)
			{
				// The running total is written to PlayerPrefs and read straight back into
				// distance1 before this step's distance is added to it.
				PlayerPrefs.SetFloat("Distance Covered",dis);
        		distance1=PlayerPrefs.GetFloat("Distance Covered");
				
				// The distance in km is speed times this step's seconds, divided by 3600. At
				// 60 km/h for 120 s it adds up to 2.
				distance = currentSpeed*Time.deltaTime/3600;
				
			 	dis = distance+distance1;
				 
       
       
			 // The total is rounded to two decimals for display.
			 distanceLabel.text="Distance "+System.Math.Round((dis),2)+" km ";
			
			showdis.text="Distance "+System.Math.Round((dis),2)+" km ";
			}
			}
		
		
		
		// Between steps the stored key holds only the latest step's distance; dis keeps the total.
		PlayerPrefs.SetFloat("Distance Covered",distance);


        	
       
 
		// accelerates throttle or not (the Vertical axis or a drive button's motor torque)
		if (!Input.GetButton("Vertical") && wheelRR.motorTorque == 0) {
			// Coasting: the rear tyres lose grip (0.04 forward, 0.08 sideways) and the rear brakes
			// slow the car; any Vertical input or drive torque restores grip and releases them.
			setSlip(slipForwardFriction, slipSidewayFriction);
			wheelRR.brakeTorque = deccelerationSpeed;
			wheelRL.brakeTorque = deccelerationSpeed;
		} else {
			setSlip(myForwardFriction, mySidewayFriction);
			wheelRR.brakeTorque = 0f;
			wheelRL.brakeTorque = 0f;
		}
	} // end of Fixedupdate
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the banner stays up while the game is paused.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.5f);
		checkPoint.enabled=false;
	} // end of wait()
	
	public void Update () {
			
		
		
		// These checks see last frame's elapsed, since it is updated further down. Without
		// crossing the finish by 360 s the run ends, unless the finish panel has already shown.
		if(elapsed >= 360 && !checkPointFinished&&!n1)
		{
			gameOver.enabled=true;
		showtime.enabled=true;
		showdis.enabled=true;
		
		rs.enabled=true;
		showach.enabled=true;
			Time.timeScale=0;
			gameObject.GetComponent<AudioSource>().enabled=false;
		
		pau.enabled=false;
		}
		
		else
		{
			
			// After the finish is crossed, the results appear once elapsed reaches 200 s; an
			// earlier crossing still waits until then.
			if(checkPointFinished&&elapsed>=200&&n2==0)
			{
				n2=1;
				gameOver.enabled=true;
		showtime.enabled=true;
		showdis.enabled=true;
		
		rs.enabled=true;
		showach.enabled=true;
				Time.timeScale=0;
				gameObject.GetComponent<AudioSource>().enabled=false;
		n1=true;
		pau.enabled=false;
		
			}
			
		}
			
		 
		

		
		
		
		// While any game-over condition holds, its block runs again each frame, because Update
		// keeps running at timeScale 0.
		if(currentSpeed>=180||currentSpeed<=-180)
		{
			gameOver.enabled=true;
		showtime.enabled=true;
		showdis.enabled=true;
		
		rs.enabled=true;
		showach.enabled=true;
			Time.timeScale=0;
			gameObject.GetComponent<AudioSource>().enabled=false;
			
		pau.enabled=false;
			
		}
		
		// Checkpoint 1 deadline is 40 s, and a late crossing cannot score because the run has
		// already ended. Reaching it in time adds 100, shows the banner for 0.5 s, clears the flag
		// and sets m1.
		if(elapsed>=40 && !checkPointAchieved&&!m1)
		{
			
		gameOver.enabled=true;
		showtime.enabled=true;
		showdis.enabled=true;
		
		rs.enabled=true;
		showach.enabled=true;
			Time.timeScale=0;
			gameObject.GetComponent<AudioSource>().enabled=false;
		
		pau.enabled=false;
		
		
		}
		
		else
		{
			if(checkPointAchieved&&elapsed<=40&&cc==0)
		{
				achievement+=100;
				cc=1;
				
				checkPoint.enabled=true;
				
				
				StartCoroutine(wait());
		checkPointAchieved=false;	
				m1=true;
		}
			
		} // else
		
		
		// Checkpoint 2 deadline is 180 s, scored the same way; scoring it also tries the one
		// interstitial.
		if(elapsed>=180&& !checkPointAchieved1&&!m2)
		{
						
			
		gameOver.enabled=true;
		showtime.enabled=true;
		showdis.enabled=true;
		
		rs.enabled=true;
		showach.enabled=true;
			Time.timeScale=0;
			gameObject.GetComponent<AudioSource>().enabled=false;
			
		pau.enabled=false;
		}
		
		else
		{
			if(checkPointAchieved1&&elapsed<=180&&cc1==0)
		{
				achievement+=100;
				cc1=1;
				
			
			     if (Adtogle == 1) {
				if (HZInterstitialAd.isAvailable("default")) {
				 HZInterstitialAd.show("default");
				   Adtogle=2;
              }
			  }
				
				
				
				checkPoint.enabled=true;
				
				StartCoroutine(wait());
		checkPointAchieved1=false;
			m2=true;	
		}
			
		}
		
// Checkpoint 3 deadline is 210 s.
if(elapsed>=210 && !checkPointAchieved2&&!m3)
{
			
				
		gameOver.enabled=true;
		showtime.enabled=true;
		showdis.enabled=true;
		
		rs.enabled=true;
		showach.enabled=true;
			Time.timeScale=0;
			gameObject.GetComponent<AudioSource>().enabled=false;
		
		pau.enabled=false;
		
		}
		
		else
		{
			if(checkPointAchieved2&&elapsed<=210&&cc2==0)
		{
			
			
			
				achievement+=100;
				cc2=1;
				
				checkPoint.enabled=true;
				
				StartCoroutine(wait());
		checkPointAchieved2=false;
		m3=true;	
		}
			
		}
		
		
		
		
		
		/*	accelerometer*/
		
		if(MainMenu.b==1)
		{
		
			// Tilt below -0.2 steers by the negated speed-scaled angle, tilt above 0.2 by the
			// positive one, and anything within ±0.2 centres the wheels. For example, -0.3 at
			// standstill with forward bounds gives -15 degrees.
			acc=Input.acceleration.x;
		
			  if(acc<-0.2f)
				{
					
			
					float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
			        float currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
			        wheelFL.steerAngle = -currentSteerAngle;
			        wheelFR.steerAngle = -currentSteerAngle;
			          
			
			  

					
				}
			
				if(acc>0.2)
				{
					
					
					float speedFactor = rigidbody.velocity.magnitude / highestSpeed;
			        float currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
			        wheelFL.steerAngle = currentSteerAngle;
			        wheelFR.steerAngle = currentSteerAngle;

					
				}
				
				
				if(acc>=-0.2&&acc<=0.2)
				{
					
					
					 wheelFL.steerAngle = 0f;
			        wheelFR.steerAngle = 0f;
	
					
				}
				
			}// if(MainMenu.b==1)	
		
		
		
		
		
		
		elapsed = Time.time - t;
		timerLabel.text="Time "+Mathf.Round(elapsed);
		showtime.text="Time "+ Mathf.Round(elapsed);
		
		showach.text="Points :"+achievement;
		
		
		
			// Reapplied every frame, so changes to centerOfMAss take effect.
			rigidbody.centerOfMass = centerOfMAss;
			// Turns each wheel mesh by rpm / 60 × 360 degrees per second; at 60 rpm a 0.02 s frame
			// turns it 7.2 degrees. The steer angle is not copied to the meshes.
			wheelFLTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	        wheelFRTrans.Rotate(wheelFR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	        wheelRLTrans.Rotate(wheelRL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	        wheelRRTrans.Rotate(wheelRR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	        wheelFLTrans.transform.localEulerAngles = new Vector3(wheelFLTrans.localEulerAngles.x , wheelFLTrans.localEulerAngles.y , wheelFLTrans.localEulerAngles.z );
	        wheelFRTrans.transform.localEulerAngles = new Vector3(wheelFRTrans.localEulerAngles.x , wheelFRTrans.localEulerAngles.y , wheelFRTrans.localEulerAngles.z );
			eulerTest=wheelFLTrans.localEulerAngles;
		
		
		if (gameOver.enabled) {
            	// While the game-over panel is up, an interstitial is tried every frame until one
            	// shows, and Adtogle then blocks any more.
            	if (Adtogle == 1) {
				if (HZInterstitialAd.isAvailable("default")) {
				 HZInterstitialAd.show("default");
				   Adtogle=2;
              }
			  }
            }
		
		
		
		
	} // end OF Update()
}
