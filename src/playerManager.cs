using UnityEngine;

/// <summary>
/// The player's gun on the "Player1" object. controlManager sends triggerShoot and triggerAim.
/// The model shown is the gun saved as gunSelected, where 0 (the main menu's value) is the default
/// gun 1.
/// </summary>
public class playerManager : MonoBehaviour {
	
	public GameObject bullet;
	
	public GameObject scope;
	
	public GameObject[] guns;
	
	void Start ()
	{
		int gunSelected = PlayerPrefs.GetInt("gunSelected");
		
		if(gunSelected == 0)
		{
			gunSelected = 1;
		}
		
		for(int i=0 ; i<guns.Length ; i++)
		{
			guns[i].SetActive(i == gunSelected-1);
		}
	}
	
	void triggerShoot()
	{
		Instantiate(bullet, transform.position, transform.rotation);
	}
	
	void triggerAim()
	{
		scope.SetActive(!scope.active);
	}
}
