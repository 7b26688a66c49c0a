using UnityEngine;

/// <summary>
/// Sits on the "replayBtn" and "lvlBtn" textures. The level scripts enable it once their panel has
/// slid down; from then on a click replays the level or opens the level picker.
/// </summary>
public class LevelUpFailButtons : MonoBehaviour {
	
	void OnMouseUp()
	{
		if(!enabled)
		{
			return;
		}
		
		if(name == "replayBtn")
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if(name == "lvlBtn")
		{
			Application.LoadLevel("levelSelection");
		}
	}
}
