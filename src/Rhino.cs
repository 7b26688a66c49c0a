/*
 * The rhino sets a course for an Inspector-set target once at start. The first Player1-tagged
 * contact plays its attack, stops the agent and sends gameLose two seconds later. Update watches
 * Bullet.killedMultipleBears: at 10, while the game-over texture is hidden, it shows the level-up
 * texture, resets the count and starts wait unless onceShowed is set. When wait ends it sets
 * bringItDown, the level-up texture slides down and the buttons appear.
 */
using UnityEngine;
using System.Collections;

public class Rhino : MonoBehaviour {
	
	public bool isDead;
	public Transform target;
	private NavMeshAgent navComponent;
	public GUITexture GameOverTexture;
	public GUITexture levelUpTexture;
	private bool bitingOncePlayed;
	public bool onceShowed;
	public bool bringItDown=false;
	private float bringItDownCounter = 1.5f; 
	private int totalkilled;		
	public GameObject player;
	public Camera cam;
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
			navComponent = transform.GetComponent<NavMeshAgent>();
		if (navComponent != null)
	    {
	        navComponent.SetDestination(target.position);
	    }
	}	

		
	void OnTriggerEnter(Collider other)
	{
		
		if(other.collider.tag =="Player1" && bitingOncePlayed == false)
		{
			animation.Play("2HitAttack");
			bitingOncePlayed = true;
			navComponent.enabled = false;	
			Invoke("attackedByRhino",2);			
		}
	}
	void attackedByRhino()
	{
	GameObject.FindGameObjectWithTag("MainCamera").SendMessage("gameLose");	
	}
	
	public void animPlay()
	{
		animation.Play("death");
		navComponent.enabled = false;
	}
	
	void Update () {
		
		if(bringItDown)
		{
		if(bringItDownCounter > 0.5f)
		{
		levelUpTexture.transform.position = new Vector3(levelUpTexture.transform.position.x, bringItDownCounter,levelUpTexture.transform.position.z);
		bringItDownCounter -= 0.01f;
		}
		else{
		
		GameObject.Find("replayBtn").guiTexture.enabled = true;
     	GameObject.Find("lvlBtn").guiTexture.enabled = true;
	 	GameObject.Find("replayBtn").GetComponent<LevelUpFailButtons>().enabled = true;
     	GameObject.Find("lvlBtn").GetComponent<LevelUpFailButtons>().enabled = true;
		}
		}
		// Requiring GameOverTexture to be disabled keeps the level-up from firing once the
		// game-over texture is showing.
		if (Bullet.killedMultipleBears == 10 && GameOverTexture.enabled==false)
		{
			levelUpTexture.enabled = true;
			Bullet.killedMultipleBears = 0;
			if(!onceShowed){
		StartCoroutine(wait());
			}

		}
		}
	}
