/*
 * Holds references to a texture, a player and a camera. Update has no body.
 */
using UnityEngine;

public class Level12 : MonoBehaviour {
	
	public GUITexture levelUpTexture;
	public GameObject player;
	public Camera cam;
	void Update () {
	}
}
