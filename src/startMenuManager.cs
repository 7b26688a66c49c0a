/*
 * Main menu that resets the saved gun choice to 0 on every visit and sends its buttons to level
 * select, the shop, options, external pages or quit.
 */
using UnityEngine;

public class startMenuManager : MonoBehaviour {
	
	public GameObject loadingScreen;
	
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt("gunSelected",0);
		
		PlayerPrefs.Save();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void playBtn()
	{
		Application.LoadLevel("levelSelection");
		
		loadingScreen.SetActive(true);
		
	}
	
	void rateusBtn()
	{
		// Opens the app's store listing through a market-scheme address.
		Application.OpenURL("market://details?id=com.example.hunt");
	}
	
	void fbBtn()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}
	
	void storeBtn()
	{
		Application.LoadLevel("gunMenu");
		
		loadingScreen.SetActive(true);
		
	}
	
	void optionBtn()
	{
		Application.LoadLevel("optionsMenu");
		
		loadingScreen.SetActive(true);
	}
	
	void exitBtn()
	{
		Application.Quit();
	}
}
