/*
 * Draws a Start button that stores level 3 in Loader.levelToLoad, then loads scene 8.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	void OnGUI()
	{
		//select level and load levle
		if (GUI.Button (new Rect (Screen.width/2-Screen.height/8/2, Screen.height / 2, Screen.width / 8, Screen.height / 8), "Start")) {
			Loader.levelToLoad = 3;
			Application.LoadLevel (8);
		}
	}
}
