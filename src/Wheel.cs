/*
 * Keeps a visible wheel aligned with its WheelCollider on each frame, placing it on the ground
 * found by a downward raycast and turning it by the steer angle and an accumulated spin.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {

    public WheelCollider wCollider;
    public float sus;
    float wheelRotation;
    
    public Wheel()
    {
        sus = 0.1f;
    }
    void Awake()
    {
        wheelRotation = 0;
    }
    void Update () {
        RaycastHit hit = new RaycastHit();
        Vector3 position = new Vector3();
        // The ray reaches radius plus suspension plus sus. On a hit the wheel sits 0.35 above the
        // contact point; otherwise it hangs suspensionDistance plus 0.15 below the collider.
        if(Physics.Raycast(wCollider.transform.position, -wCollider.transform.up, out hit, wCollider.radius + wCollider.suspensionDistance + sus))
        {
            position = hit.point + wCollider.transform.up*(wCollider.radius + 0.35f);
        }
        else
        {
            position = wCollider.transform.position - wCollider.transform.up *(wCollider.suspensionDistance + 0.15f);
        }
        
        transform.position = position;
        transform.rotation = wCollider.transform.rotation * Quaternion.Euler(wheelRotation, wCollider.steerAngle, 0);
        // Multiplying rpm by 6 gives degrees per second (360/60). For example, 100 rpm over 0.02 s
        // adds 12 degrees.
        wheelRotation += wCollider.rpm * 6 * Time.deltaTime;
		
    }
   
    
}
