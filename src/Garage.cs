/*
 * Runs the parking check for a car or a trailer against this object's collider bounds and writes
 * the result to ParkingGame. The car check needs four carsensor objects inside the bounds and the
 * trailer check needs five sensor objects, each with a speed under 0.5 km/h.
 */
using UnityEngine;

public class Garage : MonoBehaviour {

    public bool parkCar;
    public bool parkTrailer;

    private ParkingGame gameScript;
    
    public void Start()
    {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<ParkingGame>();
		// When both options are ticked, parkCar wins and the trailer check is turned off.
		if(parkCar)
		parkTrailer = false;
        
    }
    
    
    // Update is called once per frame
    public void Update () {
        
        // Once carParked is true, this block is skipped, so this script no longer sets it back to
        // false.
        if (parkCar == true && gameScript.carParked == false)
        {
		int hits =0;    
        Bounds colliderBounds;
		float speed;
		// check the trigger is only in Parking spot column 
		GameObject car = GameObject.FindGameObjectWithTag("car");	
		if(car)
		{
        colliderBounds = gameObject.collider.bounds;
        GameObject[] sensors = GameObject.FindGameObjectsWithTag("carsensor");	
        foreach(GameObject sensor in sensors)
        {	
            if(colliderBounds.Contains(sensor.transform.position))
            hits++;
        
        }
        
        if(hits>=4)
        {
			speed = car.rigidbody.velocity.magnitude*3.6f ;
			
			if(speed < 0.5f)
	        gameScript.carParked = true;
	        else
	        gameScript.carParked = false;	        
        }
        else
        {
			gameScript.carParked = false;
        }
        
        }
        }

        
        
		if(parkTrailer == true)
        {
     	int hits =0;
		Bounds colliderBounds;
		float speed;
		// check the trigger is only in Parking spot column 
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");	
		// Without a tagged trailer, trailerParked is left unchanged.
		if(trailer)
		{
        colliderBounds = gameObject.collider.bounds;
        // The trailer uses the sensor tag, not carsensor, and needs five hits instead of four.
        GameObject[] sensors = GameObject.FindGameObjectsWithTag("sensor");	
        foreach(GameObject sensor in sensors)
        {	
            if(colliderBounds.Contains(sensor.transform.position))
            hits++;
        
        }
        
        if(hits>=5)
        {
			speed = trailer.rigidbody.velocity.magnitude*3.6f ;
	        // The speed is in km/h, as in the car check above.
	        if(speed < 0.5f)
	        gameScript.trailerParked = true;
	        else
	        gameScript.trailerParked = false;  
        }
        else
        {
			gameScript.trailerParked = false;
        }
        }    
        }

        }
}
