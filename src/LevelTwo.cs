/*
 * Has the same slide fields as LevelOne, but Update has no body.
 */
using UnityEngine;

public class LevelTwo : MonoBehaviour {
	
	public GameObject player;
	public Camera cam;
	public GUITexture levelUpTexture;
	public bool onceShowed;
	public bool bringItDown=false;
	private float bringItDownCounter = 1.5f; 
	void Update()	
	{
	}
}
