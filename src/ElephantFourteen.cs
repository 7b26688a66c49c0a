/*
 * Declares level fields, including static deadAnimals and headShot counters shared by every
 * instance. Its Update has no body.
 */
using UnityEngine;

public class ElephantFourteen : MonoBehaviour {
	
	public bool isDead;
	public GUITexture levelUpTexture;
	public GUITexture gameOverTexture;
	public int noOfDeadAnimals;
		public GameObject player;
	public Camera cam;

 public static int deadAnimals = 0;
 public static int headShot = 0;	
	 public bool onceShowed;
	 public bool bringItDown=false;
	private float bringItDownCounter = 1.5f; 
	
	
	void Update () {
	}

}
