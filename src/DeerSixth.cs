/*
 * Sends the animal toward the StagTarget object once at start. The first trigger by a bear-tagged
 * collider marks it dead, plays its death clip and disables the agent so it stops.
 */
using UnityEngine;

public class DeerSixth : MonoBehaviour {
	
	public bool isDead;
	public Transform target;
	private NavMeshAgent navComponent;
	
	void Start () {
			target = GameObject.Find("StagTarget").transform;
			navComponent = transform.GetComponent<NavMeshAgent>();
		if (navComponent != null)
	    {
	        navComponent.SetDestination(target.position);
	    }
	}
	void OnTriggerEnter (Collider other){
	
		if(other.collider.tag == "bear" && isDead==false)
		{
			isDead = true;
			animation.Play("death");
			GetComponent<NavMeshAgent>().enabled = false;	
			}
	}
}
