/*
 * One script serves several animals and picks its attack and death clips by the GameObject name:
 * BEAR, LION, ELEPHANT, BOAR or RHINOCEROS. The first trigger by a Player1-tagged collider plays
 * the attack, and two seconds later gameOver sends gameLose to the MainCamera-tagged object.
 * animPlay plays the death clip and disables the agent if one exists. Start reads target.position,
 * so target must be assigned beforehand.
 */
using UnityEngine;
using System.Collections; 

public class InsaneLevel : MonoBehaviour {
	
	public bool isDead;
	public Transform target;
	private NavMeshAgent navComponent;
	public GUITexture GameOverTexture;
	public GUITexture levelUpTexture;
	private bool bitingOncePlayed;
	private int totalkilled;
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
		levelUpTexture.enabled = true;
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
			// A name outside this list plays no attack, but bitingOncePlayed is still set and
			// gameOver is still scheduled.
			if (this.gameObject.name == "BEAR")
			animation.Play("2LegsBiteAttack");
			else if(this.gameObject.name == "LION")
			animation.Play("bite");
			else if(this.gameObject.name == "ELEPHANT")
			animation.Play("tuskAttackL");
			else if(this.gameObject.name == "BOAR")
			animation.Play("attack1");
			else if(this.gameObject.name == "RHINOCEROS")
			animation.Play("2HitAttack");

			bitingOncePlayed = true;
			// Only the first entry schedules gameOver.
			Invoke("gameOver",2);
		}
	}
	public void gameOver()
	{
		GameObject.FindGameObjectWithTag("MainCamera").SendMessage("gameLose");	
	}
	public void animPlay()
	{
		
		
		// BEAR has its own death clip, the other four names share death, and any other name plays
		// nothing.
		if (this.gameObject.name == "BEAR")
			animation.Play("2LegsDeath");
			else if(this.gameObject.name == "LION" || this.gameObject.name == "ELEPHANT" || this.gameObject.name == "BOAR" || this.gameObject.name == "RHINOCEROS")
			animation.Play("death");
		if (navComponent != null)
			navComponent.enabled = false;

		print(Bullet.killedMultipleBears);
	}

	
	void Update () {
		}
	}
