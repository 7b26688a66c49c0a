/*
 * Weapon shop and picker. It loads the saved coin balance and the unlockedWeapons0 to 3 flags into
 * fields, buys weapons by deducting coins and saving both balance and flag, and stores the chosen
 * weapon under gunSelected for later scenes. Index i in unlockedWeapons, gunBtns and gunLocks
 * refers to the same purchasable weapon. Selection numbers run from 1 for the starting gun to 5,
 * with gun n tied to unlockedWeapons[n-2]. The buy and select methods check the field copies, not
 * PlayerPrefs.
 */
using UnityEngine;

public class gunMenuManager : MonoBehaviour {
	
	public tk2dSprite gunImg;
	public tk2dSprite gunDataImg;
	
	public int[] unlockedWeapons;
	
	public GameObject[] gunLocks;
	public GameObject[] gunBtns;
	
	public int coinsLeft;
	
	public tk2dTextMesh coinsTextMesh;
	
	public int gunSelected;

	public GameObject loadingScreen;
	
	public GameObject goBtnGameObject;
	
	// Use this for initialization
	void Start()
	{
		// Entering the shop sets the saved choice to gun 1, which needs no unlock, replacing the 0
		// the start menu stores.
		gunSelected = 1;
		
		coinsLeft = PlayerPrefs.GetInt("coins");
			
		coinsTextMesh.text = coinsLeft.ToString()+"$";
		
		
		PlayerPrefs.SetInt("gunSelected",gunSelected);
		
		PlayerPrefs.Save();
		
		
		// Missing keys read as 0, so nothing is unlocked on a fresh install.
		unlockedWeapons[0] = PlayerPrefs.GetInt("unlockedWeapons0");
		
		unlockedWeapons[1] = PlayerPrefs.GetInt("unlockedWeapons1");
		
		unlockedWeapons[2] = PlayerPrefs.GetInt("unlockedWeapons2");
		
		unlockedWeapons[3] = PlayerPrefs.GetInt("unlockedWeapons3");
		
		
		// This loop only enables; a weapon is never relocked here.
		for(int i=0 ; i<4 ; i++)
		{
			if(unlockedWeapons[i]==1)
			{
				gunBtns[i].GetComponent<tk2dButton>().enabled = true;
				
				gunLocks[i].SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void backBtn()
	{
		Application.LoadLevel("startMenu");
		loadingScreen.SetActive(true);
	}
	
	void goBtn()
	{
		Application.LoadLevel("levelSelection");
		loadingScreen.SetActive(true);
	}

	void buySVDFA()
	{
		// With 500 coins this leaves 200 and shows "200$". With 250, nothing is spent or unlocked.
		if(coinsLeft>=300)
		{
			coinsLeft-=300;
			
			coinsTextMesh.text = coinsLeft.ToString()+"$";
			
			PlayerPrefs.SetInt("coins", coinsLeft);
		
			PlayerPrefs.Save();
			
			unlockedWeapons[0] = 1;
		
			PlayerPrefs.SetInt("unlockedWeapons0",1);
			
			PlayerPrefs.Save();
		}
		
		// This runs whether or not the purchase went through, redrawing every button and lock from
		// the field copies.
		for(int i=0 ; i<4 ; i++)
		{
			if(unlockedWeapons[i]==1)
			{
				gunBtns[i].GetComponent<tk2dButton>().enabled = true;
				
				gunLocks[i].SetActive(false);
			}
		}
		
	}


	void buyMSR()
	{
		// Same pattern at 450 coins: for example, 500 coins becomes 50 and unlocks index 1.
		if(coinsLeft>=450)
		{
			coinsLeft-=450;
			
			coinsTextMesh.text = coinsLeft.ToString()+"$";
			
			PlayerPrefs.SetInt("coins", coinsLeft);
		
			PlayerPrefs.Save();
			
			unlockedWeapons[1] = 1;
		
			PlayerPrefs.SetInt("unlockedWeapons1",1);
			
			PlayerPrefs.Save();
		}
		
		for(int i=0 ; i<4 ; i++)
		{
			if(unlockedWeapons[i]==1)
			{
				gunBtns[i].GetComponent<tk2dButton>().enabled = true;
				
				gunLocks[i].SetActive(false);
			}
		}
		
	}

	void buyLSAT()
	{
		if(coinsLeft>=650)
		{
			coinsLeft-=650;
			
			coinsTextMesh.text = coinsLeft.ToString()+"$";
			
			PlayerPrefs.SetInt("coins", coinsLeft);
		
			PlayerPrefs.Save();
			
			unlockedWeapons[2] = 1;
		
			PlayerPrefs.SetInt("unlockedWeapons2",1);
			
			PlayerPrefs.Save();
		}
		
		for(int i=0 ; i<4 ; i++)
		{
			if(unlockedWeapons[i]==1)
			{
				gunBtns[i].GetComponent<tk2dButton>().enabled = true;
				
				gunLocks[i].SetActive(false);
			}
		}
		
	}


	void buyBarrett()
	{
		if(coinsLeft>=850)
		{
			coinsLeft-=850;
			
			coinsTextMesh.text = coinsLeft.ToString()+"$";
			
			PlayerPrefs.SetInt("coins", coinsLeft);
		
			PlayerPrefs.Save();
			
			unlockedWeapons[3] = 1;
		
			PlayerPrefs.SetInt("unlockedWeapons3",1);
			
			PlayerPrefs.Save();
		}
		
		for(int i=0 ; i<4 ; i++)
		{
			if(unlockedWeapons[i]==1)
			{
				gunBtns[i].GetComponent<tk2dButton>().enabled = true;
				
				gunLocks[i].SetActive(false);
			}
		}
		
	}
	
	
	void svd()
	{
		gunImg.SetSprite("SVD-gun");
		
		gunDataImg.SetSprite("SVD-gun_text");
		
		gunSelected = 1;
		
		PlayerPrefs.SetInt("gunSelected",gunSelected);
		
		PlayerPrefs.Save();
		
		goBtnGameObject.SetActive(true);
	}
	
	void svdfa()
	{
		gunImg.SetSprite("LSAT");
		
		gunDataImg.SetSprite("SVD-FA-gun_text");
		
		// The field changes even for a locked gun, but the saved choice does not, so a later scene
		// still gets the last unlocked pick.
		gunSelected = 2;
		
		if(unlockedWeapons[0] == 1)
		{
			goBtnGameObject.SetActive(true);
		
			PlayerPrefs.SetInt("gunSelected",gunSelected);
		
			PlayerPrefs.Save();
		}
		
		else
		{
			// Hides the go button while a locked gun is shown.
			goBtnGameObject.SetActive(false);
		}
	}
	
	void msr()
	{
		gunImg.SetSprite("MSR-Gun");
		
		gunDataImg.SetSprite("MSR-Gun_text");
		
		gunSelected = 3;
		
		if(unlockedWeapons[1] == 1)
		{
			goBtnGameObject.SetActive(true);
		
			PlayerPrefs.SetInt("gunSelected",gunSelected);
		
			PlayerPrefs.Save();
		}
		
		else
		{
			goBtnGameObject.SetActive(false);
		}
	}
	
	void lsat()
	{
		gunImg.SetSprite("L96");
		
		gunDataImg.SetSprite("LSAT_text");
		
		gunSelected = 4;
		
		if(unlockedWeapons[2] == 1)
		{
			goBtnGameObject.SetActive(true);
		
			PlayerPrefs.SetInt("gunSelected",gunSelected);
		
			PlayerPrefs.Save();
		}
		
		else
		{
			goBtnGameObject.SetActive(false);
		}
	}
	
	void barrett()
	{
		gunImg.SetSprite("Barrett");
		
		gunDataImg.SetSprite("Barrett_text");
		
		gunSelected = 5;
		
		if(unlockedWeapons[3] == 1)
		{
			goBtnGameObject.SetActive(true);
		
			PlayerPrefs.SetInt("gunSelected",gunSelected);
		
			PlayerPrefs.Save();
		}
		
		else
		{
			goBtnGameObject.SetActive(false);
		}
	}
}
