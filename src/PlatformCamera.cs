/*
 * Each frame moves the camera to the hero's x and two units above its y, keeping its z, and draws
 * a logo at the top left.
 */
using UnityEngine;

public class PlatformCamera : MonoBehaviour
{
	public Transform Hero;
	public Texture2D dorravelLogo;

	void Update() {

	   Vector3 pos = transform.position;
	   pos.x = Hero.position.x;
	   transform.position = pos;
	   pos = transform.position;
	   pos.y = Hero.position.y + 2;
	   transform.position = pos;

	} 
	
	void OnGUI(){
		GUI.DrawTexture(new Rect(10, 10, 80,90),dorravelLogo, ScaleMode.StretchToFill, true);
	}

}
