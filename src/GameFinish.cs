/*
 * Draws a near-centered win label and a Play Again button that loads the scene named level1.
 */
using UnityEngine;

public class GameFinish : MonoBehaviour
{
	void OnGUI ()
	{
		GUI.Label (new Rect (
			Screen.width / 2 - 50,
			Screen.height / 2,
			200, 25), "You got the treasure!");
		
		if (GUI.Button (new Rect (
				Screen.width / 2 - 25,
				Screen.height / 2 + 20,
				80, 25), "Play Again!"))
				Application.LoadLevel ("level1");
	}
}
