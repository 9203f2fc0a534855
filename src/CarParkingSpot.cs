/*
 * Sets ParkingGame.carParked on each frame: it becomes true when at least four objects tagged
 * carsensor lie inside this object's collider bounds and the car is nearly stopped, and false
 * otherwise.
 */
using UnityEngine;

public class CarParkingSpot : MonoBehaviour 
{
    bool parked;
    
    private ParkingGame gameScript;

    public void Start() 
    {
        gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<ParkingGame>();
    }
    
    public void Update () 
    {

        int hits =0;
        Bounds colliderBounds;
		float speed;
		// check the trigger is only in Parking spot column 
		GameObject car = GameObject.FindGameObjectWithTag("car");	
		// Without a tagged car, carParked is left unchanged.
		if(car)
		{
        colliderBounds = gameObject.collider.bounds;
        GameObject[] sensors = GameObject.FindGameObjectsWithTag("carsensor");	
        foreach(GameObject sensor in sensors)
        {	
            if(colliderBounds.Contains(sensor.transform.position))
                hits++;
        
        }
        
        // For example, three sensors inside the bounds means not parked, whatever the speed.
        if(hits>=4)
        {
			// Multiplying by 3.6 turns m/s into km/h, so the 0.5 limit is about 0.14 m/s.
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
}
