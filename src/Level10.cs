/*
 * Each frame, checks whether Bullet.killedMultipleBears has reached 5. If so, it resets the count,
 * hides the player, enables the camera and shows the level-up texture.
 */
using UnityEngine;

public class Level10 : MonoBehaviour {
	
	public GUITexture levelUpTexture;
	public GameObject player;
	public Camera cam;
	void Update () {
		if(Bullet.killedMultipleBears==5)
		 {
			Bullet.killedMultipleBears = 0;	
			player.SetActive(false);	
			cam.enabled = true;	
			levelUpTexture.enabled = true;  // show level up texture.	
		 }
	}
}
