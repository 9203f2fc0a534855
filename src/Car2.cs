/*
 * Detects crashes for a vehicle whose driving is handled elsewhere: tipping past 60 degrees,
 * hitting tagged obstacles, or entering a water trigger. Each end state (crash, lost cargo, out of
 * time, clear) sends "Desactive" to the object's MotorControl component. Crash and lost cargo also
 * notify the ParkingGame found in Start.
 */
using UnityEngine;

public class Car2 : MonoBehaviour 
{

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
	
	public bool pause = false;
	
	[HideInInspector] 
	public ParkingGame gameScript;

    public void Start () 
    {
        rigidbody.centerOfMass = new Vector3(0,-0.05f,0);
       
    	gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<ParkingGame>();
    	
    }
	
    public void FixedUpdate () 
    {
    }


    void Update()
    {
	if(Vector3.Dot(transform.up, Vector3.up) < 0.5f)
	{
	Crashed();
	}

    }

	public void OnCollisionEnter(Collision col)
    {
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
    void OnTriggerEnter(Collider col)
    {
		switch (col.gameObject.tag)
		{
		// Water is a trigger volume rather than a solid collider, so it is caught here rather than
		// in OnCollisionEnter.
		case "water":
		Crashed();
		break;
		default:
		break;
		}
    }    
    
    public void Crashed()
    {
   	crashed = true;
   	if(gameScript)
	{
	
    // SendMessage on the component reaches every script on this game object that has a Desactive
    // method. Here it runs only when a ParkingGame was found.
    gameObject.GetComponent("MotorControl").SendMessage("Desactive");
	gameScript.Crashed();
	}
    }

	public void LostObject()
    {
   
   	if(gameScript)
	{
    gameObject.GetComponent("MotorControl").SendMessage("Desactive");
	gameScript.CargoLost();
	}
    }

	public void OutOfTime()
    {
    // Unlike Crashed and LostObject, this call and the one in Clear do not depend on gameScript.
    gameObject.GetComponent("MotorControl").SendMessage("Desactive");
    outOfTime = true;
    }

    public void Pauses()
    {
    	pause = !pause;
    }

	public void Clear()
    {
    gameObject.GetComponent("MotorControl").SendMessage("Desactive");
    clear =true;
    }
}
