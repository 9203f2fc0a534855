using UnityEngine;

/// <summary>
/// Sets trailerParked once at least 5 objects tagged "sensor" lie inside this collider's bounds and
/// the trailer is almost still.
/// </summary>
public class parkingspot : MonoBehaviour {
	
	bool parked;
	ParkingGame gameScript;
	
	// Use this for initialization
	void Start () {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<ParkingGame>();
	}
	
	// Update is called once per frame
	void Update () {
	
		int sensorsParked = 0; //the number of sensors in the parking spot
		Bounds bound = gameObject.collider.bounds; //the bounding box of the parking spot
		
		GameObject[] sensors = GameObject.FindGameObjectsWithTag("sensor");

		foreach(GameObject sensor in sensors){
			if(bound.Contains(sensor.transform.position))
				sensorsParked++;
				
		}
		
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer"); //checks if the level has a trailer to move
		
		// In levels without a trailer, trailerParked is never written here.
		if(trailer){
			if(sensorsParked>= 5){ //if all sensors are in the parking, check the trailer's velocity
				// Converts m/s to km/h. For example, 0.2 m/s gives 0.72, which is not below 0.5.
				float speed = (trailer.rigidbody.velocity.magnitude *3600)/1000;
				if(speed>= 0.5f){ //if the trailer has a velocity continue
					gameScript.trailerParked = false; //trailer is not parked yet.
				}else{ // else, don't
					gameScript.trailerParked = true; //trailer is parked.
				}
			}
			else{
				gameScript.trailerParked = false; //trailer is not parked yet.
			}
		}
	}
}
