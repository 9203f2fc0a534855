using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so attaching this adds no per-frame work.
/// </summary>
public class terrain_script : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
}
