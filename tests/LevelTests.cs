/*
 * Checks the levelManager and controlManager rules on levels built by Scene.PlayLevel. These cover
 * which hit messages count toward a level's target, the tracker text, the coins and unlock saved
 * on a win, the countdown timer, the pause and menu controls, and which gun object is shown. Hits
 * come either from firing the player's gun or from sending deerHit and bearHit straight to
 * levelManager with the hit animal's tag.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void ShootingTheDeerOnLevelOneWinsItAfterASecond()
	{
		// The deer stands 30 units straight ahead of the player's starting aim.
		PlayLevel(1, () => Animal("deer", "deer", 0, 30));
		Send("UICamera", "closeObjective");
		Send("UICamera", "shoot");
		Host.Step(10);
		Assert.Equal("1/1", Tracker());
		Assert.Equal(1, StagTarget.deadAnimals);
		// Level one pays 30 coins and unlocks level 2 at once. gamewin waits one second, then time
		// scale is 0 and the offerwall is asked for.
		Assert.Equal(30, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLvl2"));
		Assert.Null(GameObject.Find("gamewin"));
		Host.Seconds(1);
		Assert.NotNull(GameObject.Find("gamewin"));
		Assert.Equal("level clear", GameObject.Find("resultText").GetComponent<tk2dSprite>().spriteName);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ShowOfferwall", UnityAndroid.MobilecoreAndroid.asked);
	}

	[Fact]
	public void ABearCountsOnABearLevelAndAMissChangesNothing()
	{
		PlayLevel(7, () => Animal("bear", "bear", 0, 30));
		Send("UICamera", "closeObjective");
		Send("UICamera", "shoot");
		Host.Step(10);
		Assert.Equal(1, Bullet.killedMultipleBears);
		Assert.Equal("1/3", Tracker());
		// Turning 90 degrees of yaw aims away from the bear at z 30, so the second shot changes
		// neither the counter nor the tracker.
		GameObject.Find("Player1").transform.rotation = Quaternion.Euler(0, 90, 0);
		Send("UICamera", "shoot");
		Host.Step(20);
		Assert.Equal(1, Bullet.killedMultipleBears);
		Assert.Equal("1/3", Tracker());
		Assert.Equal(0, StagTarget.deadAnimals);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void LevelRulesCountOnlyTheirAnimalsAndPayByLevel()
	{
		levelManager level = PlayLevel(5);
		// Level 5 counts a deerHead tag but not a plain deer, so the tracker goes from 0/3 to 1/3.
		level.SendMessage("deerHit", "deer");
		Assert.Equal("0/3", Tracker());
		level.SendMessage("deerHit", "deerHead");
		Assert.Equal("1/3", Tracker());

		level = PlayLevel(1);
		// Level one ignores bearHit entirely.
		level.SendMessage("bearHit", "bear");
		Assert.Equal(0, level.bearHitCount);
		Assert.Equal("0/1", Tracker());

		level = PlayLevel(14);
		// On level 14, nine earlier hits plus one meet the target: 420 coins and level 15
		// unlocked. Later hits of either kind pay nothing more.
		level.bearHitCount = 9;
		level.SendMessage("bearHit", "bear");
		Assert.Equal(420, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLvl15"));
		level.SendMessage("bearHit", "bear");
		level.SendMessage("deerHit", "deer");
		Assert.Equal(420, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void TheTimerLosesAtZeroUnlessTheTargetIsMetAndLeftShiftSwitchesSpeed()
	{
		levelManager level = PlayLevel(3);
		// Worked example, starting from 1 min 2 s. After 1 s the timer shows 1:01, after 2 more
		// 0:59, and 59 more bring it to zero, a loss shown as level failed.
		level.minInt = 1;
		level.secFloat = 2;
		Send("UICamera", "closeObjective");
		Host.Seconds(1);
		Assert.Equal("1", level.minText.text);
		Assert.Equal("01", level.secText.text);
		Host.Seconds(2);
		Assert.Equal("0", level.minText.text);
		Assert.Equal("59", level.secText.text);
		Assert.Null(GameObject.Find("gameover"));
		Host.Seconds(59);
		Assert.NotNull(GameObject.Find("gameover"));
		Assert.Equal("level failed", GameObject.Find("resultText").GetComponent<tk2dSprite>().spriteName);
		// A hit that would meet the target after the loss pays nothing.
		level.deerHitCount = 4;
		level.SendMessage("deerHit", "deer");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));

		level = PlayLevel(12);
		// Level 12's target is met with 1.2 s left, so a second later gamewin shows and gameover
		// does not.
		level.secFloat = 1.2f;
		Send("UICamera", "closeObjective");
		level.bearHitCount = 9;
		level.SendMessage("bearHit", "bear");
		Host.Seconds(1);
		Assert.NotNull(GameObject.Find("gamewin"));
		Assert.Null(GameObject.Find("gameover"));

		PlayLevel(1);
		// On level one the timer object is no longer found.
		Assert.Null(GameObject.Find("timer"));
		Send("UICamera", "closeObjective");
		// Each LeftShift press toggles time scale between 10 and 1.
		Host.Press(KeyCode.LeftShift);
		Host.Step();
		Assert.Equal(10, Time.timeScale);
		Host.Press(KeyCode.LeftShift);
		Host.Step();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ControlsStopAndResumeTimeAndLoadScenesRestored()
	{
		PlayLevel(2);
		// Until the objective screen is closed, time is held at 0 and volume at 0.2.
		Assert.NotNull(GameObject.Find("objective"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.2f, AudioListener.volume);
		Send("UICamera", "closeObjective");
		Assert.Null(GameObject.Find("objective"));
		Assert.Equal(1, Time.timeScale);
		Send("UICamera", "pauseGame");
		Assert.NotNull(GameObject.Find("pause"));
		Assert.Equal(0, Time.timeScale);
		Send("UICamera", "resumePause");
		Assert.Null(GameObject.Find("pause"));
		Assert.Equal(1, AudioListener.volume);
		foreach (string scene in new[] { "startMenu", "gunMenu", "levelSelection" }) Host.AddScene(scene, () => { });
		// Each pause button is paired with the scene it should open. The test checks time scale
		// and volume are back to 1 before the next step loads it.
		foreach (string[] pair in new[] { new[] { "restartGame", "BRILALIN 2" }, new[] { "quitGame", "startMenu" }, new[] { "weaponChange", "gunMenu" }, new[] { "mainMenu", "levelSelection" } })
		{
			Application.LoadLevel("BRILALIN 2");
			Host.Step();
			Send("UICamera", "pauseGame");
			Send("UICamera", pair[0]);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(1, AudioListener.volume);
			Host.Step();
			Assert.Equal(pair[1], Loaded());
		}
	}

	[Fact]
	public void TheGunShownIsTheSavedOneAndAimTogglesTheScope()
	{
		// A saved selection of 4 shows only gun4, and 0 shows gun1.
		PlayerPrefs.SetInt("gunSelected", 4);
		PlayLevel(1);
		Assert.NotNull(GameObject.Find("gun4"));
		Assert.Null(GameObject.Find("gun1"));
		Send("UICamera", "aim");
		Assert.NotNull(GameObject.Find("scope"));
		Send("UICamera", "aim");
		Assert.Null(GameObject.Find("scope"));
		PlayerPrefs.SetInt("gunSelected", 0);
		PlayLevel(2);
		Assert.NotNull(GameObject.Find("gun1"));
		Assert.Null(GameObject.Find("gun2"));
	}
}
