using UnityEngine;

/// <summary>
/// Flies along its forward and hits the first collider in its way. Deer hits are counted in
/// StagTarget.deadAnimals and bear hits in killedMultipleBears, and both are reported to the level
/// manager on the "MainCamera" object.
/// </summary>
public class Bullet : MonoBehaviour {
	
	public static int killedMultipleBears;
	
	public float speed = 200;
	
	public int power = 1;
	
	void Update ()
	{
		RaycastHit hit;
		
		// The ray covers this frame's step, so a fast bullet cannot pass through a collider.
		if(Physics.Raycast(transform.position, transform.forward, out hit, speed * Time.deltaTime))
		{
			hit.collider.SendMessage("Hit", power, SendMessageOptions.DontRequireReceiver);
			
			string other = hit.collider.tag;
			
			if(other == "deer" || other == "deerHead" || other == "deerLeg")
			{
				StagTarget.deadAnimals++;
				
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("deerHit", other);
			}
			
			if(other == "bear")
			{
				killedMultipleBears++;
				
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("bearHit", other);
			}
			
			if(other == "deer" || other == "deerHead" || other == "deerLeg" || other == "bear")
			{
				hit.collider.SendMessage("animPlay", SendMessageOptions.DontRequireReceiver);
				
				CameraBullet killCam = (CameraBullet)FindObjectOfType(typeof(CameraBullet));
				
				if(killCam)
				{
					killCam.SetUp(hit.collider.gameObject, transform, hit.point);
				}
			}
			
			Destroy(gameObject);
		}
		
		else
		{
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
