using UnityEngine;

/// <summary>
/// Attaches the trailer to the hook by sliding it over, then parenting it.
/// </summary>
public class Guide : MonoBehaviour
{
    public float connectSpeed;
    private Vector3 cPos;
    private Vector3 hookPos;
    private float timer = 0;
    private bool connect = false;
	private GameObject hookObj;
	private ParkingGame gameScript;
    
    
    public void Start()
    {
	gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<ParkingGame>();
   
    } 

    void Update()
    {
	// Kinematic state doubles as the connected flag: true from MakeConnection until
	// DisconnectTrailer.
	if(gameObject.rigidbody.isKinematic)
	gameScript.connected = true;
	else
	gameScript.connected = false;
    }
    
    void FixedUpdate()
    {
      ConnectTrailer();
    }
        
    void OnTriggerEnter(Collider col)
    {
	if(col.gameObject.tag == "hook")
	MakeConnection();
    }
    
    public void MakeConnection() //called when the trigger is touched
    {
        // stop the body
        rigidbody.isKinematic = true;
        // get the current position in the world
        cPos = transform.position;
        // get the connection point
        hookObj = GameObject.FindGameObjectWithTag("hook");
        
        // Requires an object tagged "hook"; without one this throws.
        hookPos = hookObj.transform.position;
        
        // start connection process 
        connect = true;
    }
    // Send message from the controller to disconnect the trailer        
    public void DisconnectTrailer()
    {
		// disown the hook, and re-apply physics  
        gameObject.transform.parent = null;
        rigidbody.isKinematic = false;     
    }
    
    public void ConnectTrailer()
    {
        if (connect)
        {
            if (timer < 1)
            {
                // timer runs 0 to 1; with connectSpeed 2 the slide takes about half a second.
                timer += (connectSpeed * Time.deltaTime);
                // The hook is re-read each step so the trailer tracks a moving car.
                hookPos = hookObj.transform.position;
                transform.position = Vector3.Lerp(cPos, hookPos, timer);
            }
            else
            {
                transform.position = hookPos;
                connect = false;
                timer = 0;

                // Parenting only after the slide keeps the Lerp from mixing local and world
                // positions.
                gameObject.transform.parent = hookObj.transform;
            }
        }
    }



}
