/*
 * A NavMeshAgent animal chases the object named STAG each frame until that object's DeerSixth
 * reports it dead, then stops. Touching STAG plays a bite once and sends gameLose to the
 * MainCamera-tagged object. The public animPlay plays the death clip, shows the level-up texture
 * and, unless onceShowed is set, starts wait. When wait ends it sets bringItDown, so Update slides
 * both textures down and then shows the replay and level buttons.
 */
using UnityEngine;
using System.Collections;

public class Bear : MonoBehaviour {
	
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
	}	

	
	void OnTriggerEnter(Collider other)
	{
		
		print(other.name);
		
		if(other.collider.name == "STAG" )
		{
			if(bitingOncePlayed == false)
			{
			animation.Play("2LegsBiteAttack");
			bitingOncePlayed = true;
			}
			// This runs on every entry by STAG, because only the bite animation is guarded by
			// bitingOncePlayed.
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("gameLose");	
		}
	}
	public void animPlay()
	{
		animation.Play("4LegsDeath");
		navComponent.enabled = false;
		levelUpTexture.enabled = true;
		if(!onceShowed)
		{
	StartCoroutine(wait());
		}
		Bullet.killedMultipleBears = 0;
	}
	
	
	void Update () {
		
		if(bringItDown)
		{
		if(bringItDownCounter > 0.5f)
		{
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
		// STAG is looked up by name every frame. Once its isDead is true the agent is disabled,
		// which also skips the SetDestination below.
		if(GameObject.Find("STAG").GetComponent<DeerSixth>().isDead==false)
		{
		target = GameObject.Find("STAG").transform;
		}
		else
		{
			navComponent.enabled = false;	
		}
		if (navComponent != null && navComponent.enabled==true)
	    {
	        navComponent.SetDestination(target.position);
	    }
		}
	}
