/*
 * A bear enemy that walks toward a target and, on touching the player, bites and triggers the
 * loss. Update waits for Bullet.killedMultipleBears to reach 3 while the game-over texture is
 * hidden. It then shows the level-up texture and starts wait, which after three seconds sets
 * bringItDown. From then on, Update lowers both textures each frame and finally enables the two
 * buttons.
 */
using UnityEngine;
using System.Collections;

public class BearSeventh : MonoBehaviour
{
	public bool isDead;
	public Transform target;
	NavMeshAgent navComponent;
	public GUITexture GameOverTexture;
	public GUITexture levelUpTexture;
	bool bitingOncePlayed;
	int totalkilled;
	public GameObject player;
	public Camera cam;
	public bool onceShowed;
	public bool bringItDown;
	/// <summary>
	/// Loses 0.01 per frame while above 0.5, so the slide lasts about 100 frames.
	/// </summary>
	float bringItDownCounter = 1.5f;
	IEnumerator wait()
	{
		yield return new WaitForSeconds(3);
		StagTarget.deadAnimals = 0;
		cam.enabled = true;
		player.SetActive(false);
		bringItDown = true;
		onceShowed=true;
	}
	void Start ()
	{
		navComponent = transform.GetComponent<NavMeshAgent>();
		if (navComponent != null) {
			navComponent.SetDestination (target.position);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log (other.collider.gameObject.tag);
		if (other.collider.gameObject.tag == "Player1") {
			// Stops the agent so the bear stays put during the bite.
			navComponent.enabled = false;
			
			// A later trigger entry does not restart the bite animation.
			if(!bitingOncePlayed)
			{
				animation.Play("2LegsBiteAttack");
				bitingOncePlayed=true;
			}
			
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage ("gameLose");
		}
	}

	public void animPlay ()
	{
		animation.Play ("4LegsDeath");
		navComponent.enabled = false;
		totalkilled++;
	}

	void Update ()
	{
		if (bringItDown) {
			if (bringItDownCounter > 0.5f) {
				levelUpTexture.transform.position = new Vector3 (levelUpTexture.transform.position.x, bringItDownCounter, levelUpTexture.transform.position.z);
				GameOverTexture.transform.position = new Vector3 (GameOverTexture.transform.position.x, bringItDownCounter, GameOverTexture.transform.position.z);
				bringItDownCounter = bringItDownCounter - 0.01f;
			} else {
				GameObject.Find ("replayBtn").guiTexture.enabled = true;
				GameObject.Find ("lvlBtn").guiTexture.enabled = true;
				GameObject.Find ("replayBtn").GetComponent<LevelUpFailButtons> ().enabled = true;
				GameObject.Find ("lvlBtn").GetComponent<LevelUpFailButtons> ().enabled = true;
			}
		}
		if ((Bullet.killedMultipleBears == 3)&&(!GameOverTexture.enabled)) {
			levelUpTexture.enabled = true;
			StartCoroutine (wait ());
			// Resetting at once keeps the coroutine from starting again next frame.
			Bullet.killedMultipleBears = 0;
		}
	}
}
