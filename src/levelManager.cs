/*
 * Runs one hunting level. It counts deer or bear hits reported through deerHit and bearHit and
 * checks them against a per-level target. On success it pays coins, saves the next level's unlock
 * flag and, one second later, sends gameWin. Levels 3, 4, 5 and 12 also run a minutes-and-seconds
 * countdown in Update that sends gameLose at zero. levelDecisionPending is the shared latch: set
 * when a win is scheduled or time runs out, it freezes the timer and turns gameConditionCheck into
 * a no-op, so each level is decided once.
 */
using UnityEngine;
using UnityAndroid;

public class levelManager : MonoBehaviour {

	
	/// <summary>
	/// Incremented only by deerHit; read by levels 1 to 5 and 13.
	/// </summary>
	public int deerHitCount;
	
	/// <summary>
	/// Incremented only by bearHit on a "bear" tag; read by levels 6 to 12 and 14.
	/// </summary>
	public int bearHitCount;
	
	/// <summary>
	/// Level number 1 to 14, which picks the target, reward, counted animal and whether the timer
	/// runs. Any other value matches no branch, so it gives no tracker and no win.
	/// </summary>
	public int currentLevel;
	
	public tk2dTextMesh minText;
	
	public tk2dTextMesh secText;
	
	/// <summary>
	/// Never set here before counting, so the scene supplies the starting minutes and seconds.
	/// </summary>
	public int minInt;
	
	public float secFloat;
	
	public GameObject timeObject;
	
	private UnityAndroid.MobilecoreAndroid mMobilecoreAndroid;

	/// <summary>
	/// Once true it stays true for the scene, since nothing here clears it.
	/// </summary>
	public bool levelDecisionPending;
	
	public AudioClip deerDeathSound;
	
	public GameObject[] stars;
	
	public tk2dTextMesh remainingAnimalTracker;
	
	// Use this for initialization
	void Start ()
	{
		
		// Created once per component; gameWinTrigger needs it to show the offer wall.
		if( mMobilecoreAndroid == null)
		{
			mMobilecoreAndroid = new UnityAndroid.MobilecoreAndroid(this.gameObject);
		}
		
		// Fills in the tracker before any hit; for example, with no hits yet level 3 shows "0/5".
		gameConditionCheck();
		
		
		// Only these four levels are timed. On the rest the timer object is hidden, which also
		// stops the countdown in Update.
		if(currentLevel ==3 || currentLevel ==4  || currentLevel ==5 ||currentLevel ==12)
		{
			timeObject.SetActive(true);
		}
	
		else
		{
			timeObject.SetActive(false);
		}
		
		
	
	
	// The second call repeats the tracker update and, with the target unmet, changes nothing else.
	gameConditionCheck();
	
	
	}
	
	// Update is called once per frame
	void Update ()
	{	
		
		// Left Shift toggles game speed between 1 and 10; any other scale is reset to 1.
		if(Input.GetKeyDown(KeyCode.LeftShift))
		{
			if(Time.timeScale == 1)
			{
				Time.timeScale = 10f;
			}
			
			else 
			{
				Time.timeScale = 1;
			}
		}
		
		
		// The countdown stops once a win is scheduled or the time has run out, so a timeout cannot
		// follow a met target.
		if(timeObject.active && !levelDecisionPending)
		{
		
			secFloat-=(Time.deltaTime);
			
			// When seconds drop to 0 or below, a minute is taken if any remain and seconds refill
			// to 60. For example, 2 minutes and 0.1 s becomes 1 minute and 60 s after a 0.2 s
			// frame.
			if(secFloat<=0)
			{
				if(minInt>0)
				{
					minInt--;
				}
				
				secFloat = 60;
			}
			
			// Gives a two-digit display: 7.4 s rounds to 7 and shows "07", 12.6 s shows "13", and
			// a fresh refill briefly shows "60".
			if(Mathf.RoundToInt(secFloat) > 9)
			{
				secText.text = Mathf.RoundToInt(secFloat).ToString();
			}
			else
			{
				secText.text = "0"+Mathf.RoundToInt(secFloat).ToString();
			}
			minText.text = minInt.ToString();
			
			
			// This holds once the rounded time reads 0:00, in the last half second. gameLose is sent
			// once, and the level is decided, so a later hit cannot win it.
			if(minInt == 0 && Mathf.RoundToInt(secFloat) == 0)
			{
				this.gameObject.SendMessage( "gameLose" );
				
				levelDecisionPending = true;
			}
		}
	}	
	
	/// <summary>
	/// Reached one second after the target is met, through Invoke by name from gameConditionCheck.
	/// SendMessage delivers gameWin to the components on this same GameObject.
	/// </summary>
	public void gameWinTrigger()
	{
		this.gameObject.SendMessage( "gameWin" );
		
		// Already set when the win was scheduled, which froze the countdown.
		levelDecisionPending  = true;
		
		mMobilecoreAndroid.ShowOfferwall();
	}
	
	
	/// <summary>
	/// Refreshes the tracker. When the level's target is met, it pays coins, saves the next level
	/// as unlocked and schedules the win. The reward is 30 per level number, so level 1 pays 30 and
	/// level 12 pays 360. Once the level is decided, by a win or a timeout, it does nothing.
	/// </summary>
	public void gameConditionCheck()
	{
		Debug.Log("boooo111");
		
		if(levelDecisionPending)
		{
			return;
		}
		
		// Only the block matching currentLevel runs. Level 1 wins on the first deer hit.
		if(currentLevel == 1)
		{
			
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = deerHitCount.ToString()+"/1";
			
			if(deerHitCount == 1)
			{

				// Read-modify-write of the saved balance. A missing key starts from 0, so winning
				// level 1 on a fresh install leaves 30 coins.
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+30);
				
				PlayerPrefs.Save();
				
				int nextLevel = currentLevel+1;
				
				Debug.Log(nextLevel);
				
				Debug.Log("unlockedLvl"+nextLevel);
				
				
				// Unlocks the next level for the level-select screen, here writing unlockedLvl2 =
				// 1; level 14 writes unlockedLvl15.
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				// The latch is set before Invoke so that any hit in the following second returns
				// early instead of paying again.
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 2)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = deerHitCount.ToString()+"/2";
			
			if(deerHitCount == 2)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+60);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				Debug.Log(nextLevel+"rd LEVEL UNLOCKED");
				
				Debug.Log("unlockedLvl"+nextLevel);
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 3)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			// Level 3 is timed and needs five deer hits before the clock reads 0:00.
			remainingAnimalTracker.text = deerHitCount.ToString()+"/5";
			
			if(deerHitCount == 5)
			{
				
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+90);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 4)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = deerHitCount.ToString()+"/10";
			
			if(deerHitCount == 10)
			{
				
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+120);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 5)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			// Level 5 is timed, and only head shots count toward its three, as filtered in
			// deerHit.
			remainingAnimalTracker.text = deerHitCount.ToString()+"/3";
			
			Debug.Log("boooo");
			
			if(deerHitCount == 3)
			{
				
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+150);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 6)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			// From level 6 the tracker counts bears instead of deer.
			remainingAnimalTracker.text = bearHitCount.ToString()+"/1";
			
			if(bearHitCount == 1)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+180);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 7)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/3";
			
			if(bearHitCount == 3)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+210);
				
				PlayerPrefs.Save();

				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 8)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/5";
			
			if(bearHitCount == 5)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+240);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 9)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/5";
			
			if(bearHitCount == 5)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+270);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				Debug.Log(nextLevel);
				
				Debug.Log("unlockedLvl"+nextLevel);
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 10)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/5";
			
			if(bearHitCount == 5)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+300);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				Debug.Log(nextLevel);
				
				Debug.Log("unlockedLvl"+nextLevel);
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		
		if(currentLevel == 11)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/5";
			
			if(bearHitCount == 5)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+330);
				
				PlayerPrefs.Save();

				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
			
		if(currentLevel == 12)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/10";
			
			// Levels 12 to 14 use >=. The levelDecisionPending check above keeps a later check at
			// or above the target from paying and scheduling the win again.
			if(bearHitCount >= 10)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+360);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 13)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			// Level 13 returns to deer, counting any deer part, and needs ten.
			remainingAnimalTracker.text = deerHitCount.ToString()+"/10";
			
			if(deerHitCount >= 10)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+390);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
		if(currentLevel == 14)
		{
			remainingAnimalTracker.gameObject.SetActive(true);
			
			remainingAnimalTracker.text = bearHitCount.ToString()+"/10";
			
			if(bearHitCount >= 10)
			{
				int coins = PlayerPrefs.GetInt("coins");
				
				PlayerPrefs.SetInt("coins",coins+420);
				
				PlayerPrefs.Save();

				
				int nextLevel = currentLevel+1;
				
				PlayerPrefs.SetInt("unlockedLvl"+nextLevel,1);
				
				PlayerPrefs.Save();
				
				
				levelDecisionPending = true;
				Invoke("gameWinTrigger",1f);
			}
		}
		
	}
	
	
	/// <summary>
	/// Receives the tag of the struck object, and only bear levels react. On those levels any tag
	/// runs the check and plays the sound, but only "bear" counts, so a deer shot on level 6 leaves
	/// the tracker unchanged.
	/// </summary>
	public void bearHit(string other)
	{
		if(currentLevel == 6 || currentLevel == 7 || currentLevel ==8 || currentLevel == 9 || currentLevel == 10 || currentLevel == 11 || currentLevel == 12 || currentLevel == 14)
		{
			if(other == "bear")
			{
				bearHitCount++;
			}
		
			gameConditionCheck();
		
			// The clip in deerDeathSound also plays for bear-level hits, at this object's
			// position.
			AudioSource.PlayClipAtPoint(deerDeathSound,transform.position);
		}
	}
	
	/// <summary>
	/// Receives the struck object's tag. Levels 1 to 4 and 13 count any of deer, deerHead or
	/// deerLeg, and level 5 counts only deerHead. Unlike bearHit, the check and sound run on every
	/// level, so a deer shot on a bear level plays the clip but changes no count that level reads.
	/// </summary>
	public void deerHit(string other){
		
		
		
		if(currentLevel == 1 || currentLevel == 2 || currentLevel == 3 || currentLevel == 4 || currentLevel == 13)
		{
		
			// The three tags are exclusive, so one call adds at most one hit.
			if(other == "deer")
			{
				deerHitCount++;
			}
			
			if(other == "deerHead")
			{
				deerHitCount++;
			}
			
			if(other == "deerLeg")
			{
				deerHitCount++;
			}
		}
		
		if(currentLevel == 5)
		{
			if(other == "deerHead")
			{
				deerHitCount++;
			}
			
		}
		
		gameConditionCheck();
		
		AudioSource.PlayClipAtPoint(deerDeathSound,transform.position);
	}
}
