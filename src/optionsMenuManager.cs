/*
 * Options screen that toggles the saved music and sfx flags between 0 and 1, tinting each button
 * red when its flag is set and white when it is 0.
 */
using UnityEngine;

public class optionsMenuManager : MonoBehaviour {
	
	public tk2dSprite musicBtn;
	
	public tk2dSprite sfxBtn;
	
	public int musicValue;

	public int sfxValue;
	
	// Use this for initialization
	void Start () {
	
		
		musicValue = PlayerPrefs.GetInt("music");
	
		sfxValue = PlayerPrefs.GetInt("sfx");
		
		// Any nonzero saved value shows red; a missing key reads as 0 and shows white.
		if(musicValue == 0)
		{
			musicBtn.color = Color.white;
		}
	
		else
		{
			musicBtn.color = Color.red;
		}
		
		if(sfxValue == 0)
		{
			sfxBtn.color = Color.white;
		}
		
		else
		{
			sfxBtn.color = Color.red;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void music()
	{
		// A nonzero value toggles to 0, and the new value is saved at once.
		if(musicValue == 0)
		{
			musicValue = 1;
			
			musicBtn.color = Color.red;
		}
		
		else
		{
			musicValue = 0;
			
			musicBtn.color = Color.white;
		}
		
		PlayerPrefs.SetInt("music", musicValue);
		
		PlayerPrefs.Save();
	}
	
	void sfx()
	{
		if(sfxValue == 0)
		{
			sfxValue = 1;
			
			sfxBtn.color = Color.red;
		}
		
		else
		{
			sfxValue = 0;
			
			sfxBtn.color = Color.white;
		}
		
		PlayerPrefs.SetInt("sfx", sfxValue);
		
		PlayerPrefs.Save();
	}
	
	
	void backBtn()
	{
		Application.LoadLevel("startMenu");
	}
}
