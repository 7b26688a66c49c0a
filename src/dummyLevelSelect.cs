/*
 * Level-select screen that reads the saved unlockedLvl1 to unlockedLvl14 flags, which levelManager
 * writes as 1 on a win. For each unlocked level it shows the button and hides the lock. Each
 * parameterless method loads one scene and shows the loading overlay.
 */
using UnityEngine;

public class dummyLevelSelect : MonoBehaviour {
	
	
	public int[] levelStatus;
	
	public GameObject[] lockGameObject;
	
	public GameObject[] BtnGameObject;
	
	public GameObject loadingLevel;
	
	
	
	// Use this for initialization
	void Start () {
		
		// Only indexes 1 to 14 are used, so each array needs at least 15 entries. A missing key
		// reads as 0, which leaves that level locked.
		for (int i=1; i<15; i++)
		{
			levelStatus[i]  = PlayerPrefs.GetInt("unlockedLvl"+i);
			
			Debug.Log(i);
		}
		
		for (int i=1; i<15; i++)
		{
			// Only the value 1 unlocks. Buttons for other levels keep the state the scene gave
			// them.
			if(levelStatus[i] == 1)
			{
				BtnGameObject[i].SetActive(true);
				
				lockGameObject[i].SetActive(false);
			}
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void menuBtn()
	{
		Application.LoadLevel("startMenu"); 	
	}
	
	void load1()
	{
		Application.LoadLevel("BRILALIN 1");
		// This line still runs after LoadLevel returns, so the loading overlay is switched on as
		// the scene change begins.
		loadingLevel.SetActive(true);
	}
	
	
	void load2()
	{
		Application.LoadLevel("BRILALIN 2");
		loadingLevel.SetActive(true);
	}
	
	void load3()
	{
		Application.LoadLevel("BRILALIN 3");
		loadingLevel.SetActive(true);
	}
	
	void load4()
	{
		Application.LoadLevel("BRILALIN 4");
		loadingLevel.SetActive(true);
	}
	
	void load5()
	{
		Application.LoadLevel("BRILALIN 5");
		loadingLevel.SetActive(true);
	}
	
	void load6()
	{
		Application.LoadLevel("BRILALIN 6");
		loadingLevel.SetActive(true);
	}
	
	void load7()
	{
		Application.LoadLevel("BRILALIN 7");
		loadingLevel.SetActive(true);
	}
	
	void load8()
	{
		Application.LoadLevel("BRILALIN 9");
		loadingLevel.SetActive(true);
	}
	
	void load9()
	{
		Application.LoadLevel("BRILALIN 10");
		loadingLevel.SetActive(true);
	}
	
	void load10()
	{
		Application.LoadLevel("BRILALIN 11");
		loadingLevel.SetActive(true);
	}
	
	void load11()
	{
		Application.LoadLevel("BRILALIN 12");
		loadingLevel.SetActive(true);
	}
	
	void load12()
	{
		Application.LoadLevel("BRILALIN 13");
		loadingLevel.SetActive(true);
	}
	void load13()
	{
		Application.LoadLevel("BRILALIN 14");
		loadingLevel.SetActive(true);
	}
	void load14()
	{
		Application.LoadLevel("BRILALIN 15");
		loadingLevel.SetActive(true);
	}
	
}
