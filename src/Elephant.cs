/*
 * The elephant heads for an Inspector-set target. When it meets the object named aloneLION, it
 * plays its tusk attack and the lion's death once, stops, and sends gameLose two seconds later.
 * Update watches Bullet.killedMultipleBears. At 5 it shows the level-up texture, starts wait and
 * resets the count. When wait ends it sets bringItDown, the level-up texture slides down and the
 * buttons appear.
 */
using UnityEngine;
using System.Collections;

public class Elephant : MonoBehaviour {
	
	public bool isDead;
	public GUITexture GameOverTexture;
	public GUITexture levelUpTexture;
	public GameObject player;
	public Camera cam;
	public Transform target;
	private NavMeshAgent navComponent;
	private bool bitingOncePlayed;
	 public bool onceShowed;
	 public bool bringItDown=false;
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
			navComponent = transform.GetComponent<NavMeshAgent>();
		if (navComponent != null)
	    {
	        navComponent.SetDestination(target.position);
	    }
	}	

	void OnTriggerEnter(Collider other)
	{
		print(other.name);
		
		if(other.collider.name=="aloneLION")
		{
			
			if(bitingOncePlayed == false)
			{
				animation.Play("tuskAttackL");
				other.collider.gameObject.animation.Play("death");
				bitingOncePlayed=true;
				navComponent.enabled = false;	
		Invoke("attackedByElephant",2);			
			}
			// The shared kill count is cleared on every aloneLION contact, not only the first one.
			Bullet.killedMultipleBears = 0;
		}
	}
	
	void attackedByElephant()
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
		if (Bullet.killedMultipleBears == 5)
		{
			levelUpTexture.enabled = true;
			if(!onceShowed)
			{
			}
		StartCoroutine(wait());
			// Resetting the count to 0 stops the check from matching on the next frame, so wait
			// starts once each time the count reaches 5.
			Bullet.killedMultipleBears = 0;
		}
	}
}
