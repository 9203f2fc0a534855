/*
 * Reports the trailer's collisions with obstacle tags as a crash of the Car found in Awake.
 */
using UnityEngine;

public class Trailer : MonoBehaviour 
{
	private Car carScript;
	
    public void Awake()
    {
   	 carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
   	 
    }
    
	void OnCollisionEnter(Collision col)
    {
		switch (col.gameObject.tag)
			{
			case "cone":
			case "baricade":
			case "fence":
			case "pole":
			// This list differs from Car's: it adds garadge and pipe and leaves out crate and
			// wall.
			case "garadge":
			case "block":
			case "pipe":
			carScript.Crashed();
			break;
			default:
			break;
			}
    }
}
