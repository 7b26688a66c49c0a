/*
 * On the first trigger entry by any collider, waits three seconds, resets StagTarget.deadAnimals,
 * enables the camera, hides the player and sets bringItDown, after which Update slides the
 * game-over texture down and then enables the replay and level buttons.
 */
using UnityEngine;
using System.Collections;

public class AloneLion : MonoBehaviour
{
	
	public GameObject player;
    public Camera cam;
	public GUITexture GameOverTexture;
	public bool onceShowed;
	public bool bringItDown=false;
	/// <summary>
	/// Starting height for the slide: Update lowers it by 0.01 per frame while it is above 0.5, so
	/// the texture moves for about 100 frames.
	/// </summary>
	private float bringItDownCounter = 1.5f; 
	IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
		StagTarget.deadAnimals = 0; 
		cam.enabled = true;
		player.SetActive(false);	
		bringItDown = true;
		
    }
	
	void OnTriggerEnter (Collider other){		
		print("hello");
		// Only the first trigger entry starts the coroutine.
		if(!onceShowed)
		{
			onceShowed = true;
			StartCoroutine(wait());
		}
		
	}
	void Update () {
		
		if(bringItDown)
		{
		if(bringItDownCounter > 0.5f)
		{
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
		}
	}
