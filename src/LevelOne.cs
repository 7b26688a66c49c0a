/*
 * When StagTarget.deadAnimals reaches 2, starts wait. After three seconds wait resets the count,
 * switches to the camera, shows the level-up texture and sets bringItDown, so Update slides the
 * texture down and enables the buttons.
 */
using UnityEngine;
using System.Collections;

public class LevelOne : MonoBehaviour {
	
	public GameObject player;
	public Camera cam;
	public GUITexture levelUpTexture;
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
		
    }
	void Update()	
	{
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
		
		// The check repeats every frame while the count stays at 2, so a new wait starts each
		// frame until the first one resets the count to 0.
		if(StagTarget.deadAnimals == 2)
		{
			
			if(onceShowed)
			{
			}
		StartCoroutine(wait());
		}
	}
}
