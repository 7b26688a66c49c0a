using UnityEngine;

public class simpleRotate : MonoBehaviour {

		
		// Update is called once per frame
		void Update ()
		{
			
			// Spins 50 degrees per second around its local up axis, independent of frame rate.
			transform.Rotate (Vector3.up * Time.deltaTime *50);
			
		}
}
