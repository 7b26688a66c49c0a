/*
 * Stands upright while the player object in TargetSocle.target is closer than 10 units and lays
 * flat at -90 degrees after a sixth hit.
 */
using UnityEngine;

public class TargetBRILALIN : MonoBehaviour
{
	public int hit;

	// Update is called once per frame
	void Update ()
	{
		float dist = Vector3.Distance (transform.position, TargetSocle.target.transform.position);
		
		if (dist < 10f && hit <= 5) {
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (0, 0, 0), 0.3f);
		} else if (dist >= 10f) {
			
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (-90, 0, 0), 0.5f);
			// Moving 10 or more units away clears the count, so the target rises again on return.
			hit = 0;
		} else if (hit > 5 && dist < 10f) {
			
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (-90, 0, 0), 0.5f);
		}
	}
	
	public void Hit (int PowerofWeapon)
	{
		hit++;
		
	}
}
