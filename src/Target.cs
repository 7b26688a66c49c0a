/*
 * Swings the target upright while the object held in TargetSocle.target is closer than 10 units,
 * and lays it down at -90 degrees once its hit count passes 5 or that object moves 10 or more
 * units away.
 */
using UnityEngine;

public class Target : MonoBehaviour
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
						hit = 0;
				} else if (hit > 5 && dist < 10f) {
					
						transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (-90, 0, 0), 0.5f);
				}
	
		}

		public void Hit (int PowerofWeapon)
		{
				// Each call adds one hit whatever the weapon power, so the sixth hit knocks the
				// target down.
				hit++;
				
		}
}
