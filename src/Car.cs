/*
 * Drives a four-wheeled vehicle from on-screen touch buttons by setting motor and brake torque on
 * all four wheel colliders and steering the front pair. FixedUpdate turns touches into two
 * direction signals and a steering angle, then applies one of four torque states: full brake,
 * forward, reverse or idle half-brake. The flags crashed, lostObj, outOfTime, clear and pause are
 * set through the public methods and block driving. Crashed and LostObject also notify the
 * ParkingGame found in Start.
 */
using UnityEngine;

public class Car : MonoBehaviour 
{
    public WheelCollider frontRight, frontLeft;
    public WheelCollider backRight, backLeft;

    public float maxAngle ;
	public float maxTorque;
	public int brakeTorque;
	
	[HideInInspector]
	public float wheelAngle;
	
	public float turnSpeed;
	
	[HideInInspector]
	public bool lostObj;
	
	[HideInInspector]
	public bool crashed;

	[HideInInspector]
	public bool outOfTime;
	
	[HideInInspector]
	public bool clear;
	
	[HideInInspector] 
	public ParkingGame gameScript;
	
	[HideInInspector]
	public bool pause= false;

	public GUITexture gasButton;
	public GUITexture brakeButton;
	public GUITexture leftTurnButton;
	public GUITexture rightTurnButton;
	
	public float originalWidth = 1024;
	public float originalHeight = 768;
	private Vector3 scale;
	/// <summary>
	/// motorGeriTouch is -1 while the brake button is held and 0 otherwise, and motorInputTouch is
	/// 1 or 0 for the gas button; both act as the sign of the motor torque.
	/// </summary>
	public int motorGeriTouch;
	public int motorInputTouch;
	public float brakePower = 200;

	public void Awake()
	{
		// The four buttons are found by object name, so each named object must exist in the scene
		// before this Awake runs.
		gasButton = GameObject.Find("gaz").guiTexture;
		brakeButton = GameObject.Find("firen").guiTexture;
		leftTurnButton = GameObject.Find("solyon").guiTexture;
		rightTurnButton = GameObject.Find("sagyon").guiTexture;
	}
	
    public void Start () 
    {
        // A slightly lowered centre of mass makes the body less prone to tipping, and Update
        // treats a tip past 60 degrees as a crash.
        rigidbody.centerOfMass = new Vector3(0,-0.05f,0);
       
    	gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<ParkingGame>();
    	
        // The car starts in the same idle state as the final branch of FixedUpdate, with half
        // brake and no motor, so it holds still until gas is pressed.
        backRight.brakeTorque = brakeTorque * 0.5f;
        backLeft.brakeTorque = brakeTorque * 0.5f;
        frontRight.brakeTorque = brakeTorque * 0.5f;
        frontLeft.brakeTorque = brakeTorque * 0.5f;
        
        backRight.motorTorque =0;
        backLeft.motorTorque = 0;
        frontLeft.motorTorque =0;
        frontRight.motorTorque = 0;        
      
    }
	
    public void FixedUpdate () 
    {

				if (Input.touchCount > 0)
				{
					foreach(Touch touch in Input.touches)
					{
					// Only a Stationary touch on a button sets a signal, so a moving touch leaves
					// the previous value. An Ended touch anywhere on screen resets the signal to
					// 0.
					if(touch.phase == TouchPhase.Stationary && brakeButton.HitTest(touch.position))
					motorGeriTouch = -1;
					else if(touch.phase == TouchPhase.Ended && brakeButton != null)
					motorGeriTouch =0;
					
					
					if(touch.phase == TouchPhase.Stationary && gasButton.HitTest(touch.position))
					motorInputTouch =1;
					else if(touch.phase == TouchPhase.Ended && gasButton != null)
					motorInputTouch =0;
					
					
					// Each touch inside a turn button moves the angle by turnSpeed times
					// deltaTime. For example, 60 times 0.02 gives 1.2 degrees per step. The angle
					// can overshoot the limit by one step before the else branch snaps it to the
					// limit, for example -29.5 to -30.7 and then to -30 with maxAngle 30. The
					// angle persists between touches.
					if(leftTurnButton.GetScreenRect().Contains(touch.position))
					{
					if(!(wheelAngle <= -maxAngle))
					wheelAngle -= turnSpeed * Time.deltaTime;
					else
					wheelAngle = -maxAngle;
					
					frontRight.steerAngle = wheelAngle;
					frontLeft.steerAngle = wheelAngle;
					
					}
					else if(rightTurnButton.GetScreenRect().Contains(touch.position))
					{
					if(!(wheelAngle >= maxAngle))
					wheelAngle += turnSpeed * Time.deltaTime;
					else
					wheelAngle = maxAngle;

					frontRight.steerAngle = wheelAngle;
					frontLeft.steerAngle = wheelAngle;
					
					}
					
					
					}				
					
				}
					else
					{
					// With no touches both signals clear, which leads to the idle branch below.
					motorGeriTouch = 0;
					motorInputTouch = 0;
					}
			
					
					// Space or the clear flag is checked first and overrides every other input:
					// full brake torque on each wheel and no motor.
					if(Input.GetKey(KeyCode.Space) || clear ==true)
					{

					backLeft.brakeTorque = brakeTorque;
					backRight.brakeTorque = brakeTorque;
					frontLeft.brakeTorque = brakeTorque;
					frontRight.brakeTorque = brakeTorque;
					
					backLeft.motorTorque = 0;
					backRight.motorTorque = 0;
					frontLeft.motorTorque = 0;
					frontRight.motorTorque = 0;

					}
					else if((motorInputTouch != 0 && !crashed) && (!lostObj && !outOfTime && !clear && !pause))
					{
					
					// Brakes are released first; otherwise the idle brake torque would oppose the
					// motor.
					backRight.brakeTorque = 0;
					backLeft.brakeTorque =0;
					frontRight.brakeTorque = 0;
					frontLeft.brakeTorque =0;
					
					// Torque is maxTorque times the sign times deltaTime. For example, 5000 times
					// 1 times 0.02 gives 100 on each wheel. When both signals are set, forward
					// wins because this branch comes first.
					backRight.motorTorque = maxTorque * motorInputTouch*Time.deltaTime;
					backLeft.motorTorque = maxTorque * motorInputTouch*Time.deltaTime;
					frontRight.motorTorque = maxTorque * motorInputTouch*Time.deltaTime;
					frontLeft.motorTorque = maxTorque * motorInputTouch*Time.deltaTime;
					
					}
					else if((motorGeriTouch != 0 && !crashed) && (!lostObj && !outOfTime && !clear && !pause))
					{
					
					backRight.brakeTorque = 0;
					backLeft.brakeTorque=0;
					frontRight.brakeTorque=0;
					frontLeft.brakeTorque=0;
					
					// Reverse uses the -1 signal, so the same example gives -100 on each wheel.
					backRight.motorTorque = maxTorque * motorGeriTouch*Time.deltaTime;
					backLeft.motorTorque = maxTorque * motorGeriTouch*Time.deltaTime;
					frontRight.motorTorque = maxTorque * motorGeriTouch*Time.deltaTime;
					frontLeft.motorTorque = maxTorque * motorGeriTouch*Time.deltaTime;
					
					}
					else 
					{
					
					// This is the idle state, and it is also reached whenever a blocking flag is
					// set. For example, brakeTorque 400 gives 200 per wheel.
					backRight.brakeTorque = brakeTorque * 0.5f;
					backLeft.brakeTorque = brakeTorque * 0.5f;
					frontRight.brakeTorque = brakeTorque * 0.5f;
					frontLeft.brakeTorque = brakeTorque * 0.5f;
					
					backRight.motorTorque =  0;
					backLeft.motorTorque = 0;
					frontLeft.motorTorque = 0;
					frontRight.motorTorque = 0;
					
					} 

    }
    private void Update()
    {
	// The dot product of the two unit up vectors is the cosine of the tilt, so a value below 0.5
	// means the tilt is past 60 degrees. Crashed is called on every frame while the car stays
	// tipped.
	if(Vector3.Dot(transform.up, Vector3.up) < 0.5f)
	{
	Crashed();
	}

    }
    
    void OnCollisionEnter(Collision col)
    {
		// Only the listed tags count as a crash; any other collision is ignored.
		switch (col.gameObject.tag)
		{
		case "cone":
		case "baricade":
		case "crate":
		case "fence":
		case "pole":
		case "wall":
		case "block":
		Crashed();
		break;
		default:
		break;
		}
    }
    
    public void Crashed()
    {
   	crashed = true;
   	// The game is notified only if Start found a ParkingGame.
   	if(gameScript)
	gameScript.Crashed();
    }

	public void LostObject()
    {
   	lostObj = true;
   
   	if(gameScript)
	gameScript.CargoLost();
    }

	public void OutOfTime()
    {
    // OutOfTime and Clear only set their flags, which FixedUpdate reads to block driving.
    outOfTime = true;
    }

	public void Clear()
    {
    clear =true;
    }

    public void Pauses()
    {
    	// Each call flips pause, so two calls resume driving.
    	pause = !pause;
    }
}
