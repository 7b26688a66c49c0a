/*
 * This trigger zone counts animals that reach it. STAG, idleSTAG and BOAR, matched by name, are
 * destroyed; deer-tagged colliders are only counted. The first count sends gameLose to the
 * MainCamera-tagged object found in Start. ELEPHANT, LION and RHINOCEROS entries change nothing.
 * The wait coroutine and the levelFailed slide follow the pattern of the animal scripts, with the
 * texture to show passed in.
 */
using UnityEngine;
using System.Collections;

public class TargetReached : MonoBehaviour {
	public GUITexture levelFailed;
	public GameObject player;
	public Camera cam;
	public bool onceShowed;
	public bool bringItDown=false;
	private float bringItDownCounter = 1.5f;
	public GameObject uiCamera;
	public int escapeCount = 0;
	// Use this for initialization
	void Start ()
	{
		uiCamera = GameObject.FindGameObjectWithTag("MainCamera");	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.collider.name=="STAG" || other.collider.name=="idleSTAG")
		{
			Destroy(other.collider.gameObject);
			Debug.Log("++++++++++");	
			// All three branches share escapeCount, so gameLose is sent once, on the first escape
			// of any kind, and later escapes only raise the count.
			escapeCount ++;
			if(escapeCount == 1)
				uiCamera.SendMessage("gameLose");
			if(onceShowed)
			{
			}
		}
		
		if(other.collider.tag=="deer")
		{
			Debug.Log("++++++++++");	
			escapeCount ++;
			if(escapeCount == 1)
				uiCamera.SendMessage("gameLose");
			if(onceShowed)
			{
			}
		}
		
		if(other.collider.name=="BOAR")
		{
			Destroy(other.collider.gameObject);
			Debug.Log("+++++++++BOAR");
			escapeCount ++;
			if(escapeCount == 1)
				uiCamera.SendMessage("gameLose");
		}	
		
		
		if(other.collider.name=="ELEPHANT" || other.collider.name =="LION" || other.collider.name=="RHINOCEROS"){
			if(onceShowed)
			{
			}
		}
		
	}
	
	void delayedGameOver(){
		
	}
	
	IEnumerator wait(GUITexture tex)
    {
        yield return new WaitForSeconds(3);
		cam.enabled = true;
		player.SetActive(false);	
		tex.enabled = true;
		bringItDown = true;
		
    }
	
	// Update is called once per frame
	void Update () {
	
		if(bringItDown)
		{
		if(bringItDownCounter > 0.5f)
		{
		levelFailed.transform.position = new Vector3(levelFailed.transform.position.x, bringItDownCounter,levelFailed.transform.position.z);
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
