// Stand-in for the vehicle motor component that Car2 finds by name. It drives nothing; Desactive
// switches it off.
using UnityEngine;

public class MotorControl : MonoBehaviour
{
	public void Desactive()
	{
		enabled = false;
	}
}
