/*
 * Walks toward StagTarget using its NavMeshAgent. The first contact with an object named LION
 * kills it, stops the agent and, two seconds later, sends gameLose to the MainCamera-tagged
 * object.
 */
using UnityEngine;
using System.Collections;

public class DeerTenth : MonoBehaviour {

	public bool isDead;
	public Transform target;
	private NavMeshAgent navComponent;
	public GameObject player;
	public Camera cam;
	public GUITexture gameOverTexture;
	public bool onceShowed;
	public bool bringItDown=false;
	/// <summary>
	/// Height for the game-over slide in Update, which runs once bringItDown is true: from 1.5 it
	/// drops by 0.01 per frame until it reaches 0.5, about 100 frames, and then the buttons are
	/// enabled.
	/// </summary>
	private float bringItDownCounter = 1.5f; 
	IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
		StagTarget.deadAnimals = 0; 
		cam.enabled = true;
		player.SetActive(false);	
		bringItDown = true;
		onceShowed = true;
		
    }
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
			// isDead is checked above and set here, so repeated contacts with the lion neither
			// replay the death clip nor schedule another gameLose.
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
	
	void Update () {
		
		if(bringItDown)
		{
		if(bringItDownCounter > 0.5f)
		{
		gameOverTexture.transform.position = new Vector3(gameOverTexture.transform.position.x, bringItDownCounter,gameOverTexture.transform.position.z);
		bringItDownCounter -= 0.01f;
		}
		else{
		
		GameObject.Find("replayBtn").guiTexture.enabled = true;
     	GameObject.Find("lvlBtn").guiTexture.enabled = true;
	 	GameObject.Find("replayBtn").GetComponent<LevelUpFailButtons>().enabled = true;
     	GameObject.Find("lvlBtn").GetComponent<LevelUpFailButtons>().enabled = true;
		}
		}
	}
}
