using UnityEngine;

public class TargetSocle : MonoBehaviour
{

		public static GameObject target;
		private int hit;

		// Use this for initialization
		void Start ()
		{
				target = GameObject.FindWithTag ("Player");
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				transform.LookAt (target.transform);


		
				// Only yaw is kept, so the stand turns to the player without tilting.
				transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
	
		}
}
