/*
 * Walks to StagTarget using its NavMeshAgent. The first contact with an object named LION kills
 * it, stops the agent and, after two seconds, sends gameLose to the MainCamera-tagged object.
 */
using UnityEngine;

public class Zebra : MonoBehaviour {
	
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
	
		if(other.collider.name == "LION" && isDead==false)
		{
			// Setting isDead here makes the check above fail on later lion contacts, so gameLose
			// is scheduled once.
			isDead = true;
			animation.Play("death");
			GetComponent<NavMeshAgent>().enabled = false;	
	Invoke("attackedByLion",2);		
		}
	
	
	}
	
	void attackedByLion()
	{
	GameObject.FindGameObjectWithTag("MainCamera").SendMessage("gameLose");	
	}
}
