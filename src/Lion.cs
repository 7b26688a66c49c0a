/*
 * A NavMeshAgent lion chases its Inspector-set target every frame while the agent is enabled, and
 * bites the object named ZEBRA once. When Bullet.killedMultipleBears reaches 5, Update resets it,
 * shows the level-up texture and starts wait. Three seconds later the player is hidden, the camera
 * is enabled and bringItDown is set, so both textures slide down and the buttons appear.
 */
using UnityEngine;
using System.Collections;

public class Lion : MonoBehaviour {
	
	public bool isDead;
	public Transform target;
	private NavMeshAgent navComponent;
	public GUITexture GameOverTexture;
	public GUITexture levelUpTexture;
	private bool bitingOncePlayed;
	public GameObject player;
	public Camera cam;
	public bool onceShowed;
	public bool bringItDown=false;
	private float bringItDownCounter = 1.5f; 
	void Start () {
			navComponent = transform.GetComponent<NavMeshAgent>();
	}	
	
	IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
		StagTarget.deadAnimals = 0; 
		cam.enabled = true;
		player.SetActive(false);	
		bringItDown = true;
		
    }
	
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.name=="ZEBRA" && bitingOncePlayed == false)
		{
			animation.Play("bite");
			bitingOncePlayed=true;
		}
	}
	public void animPlay()
	{
		animation.Play("death");
		// Disabling the agent also ends the chase, since Update calls SetDestination only while
		// the agent is enabled.
		navComponent.enabled = false;
	}
	
	void Update () {
		
		if(bringItDown)
		{
		if(bringItDownCounter > 0.5f)
		{
		// Both textures share one counter, so they sit at the same height on every frame of the
		// slide.
		levelUpTexture.transform.position = new Vector3(levelUpTexture.transform.position.x, bringItDownCounter,levelUpTexture.transform.position.z);
		GameOverTexture.transform.position = new Vector3(GameOverTexture.transform.position.x, bringItDownCounter,GameOverTexture.transform.position.z);
		bringItDownCounter -= 0.01f;
		}
		else{
	
		GameObject.Find("replayBtn").guiTexture.enabled = true;
     	GameObject.Find("lvlBtn").guiTexture.enabled = true;
	 	GameObject.Find("replayBtn").GetComponent<LevelUpFailButtons>().enabled = true;
     	GameObject.Find("lvlBtn").GetComponent<LevelUpFailButtons>().enabled = true;
		}
		}
		if (navComponent != null && navComponent.enabled==true)
	    {
	        navComponent.SetDestination(target.position);
	    }
		
		if (Bullet.killedMultipleBears == 5)
		{
			Bullet.killedMultipleBears = 0;
			levelUpTexture.enabled = true;
			
			if(!onceShowed)
			{
			}
		StartCoroutine(wait());

		}
		}
	}
