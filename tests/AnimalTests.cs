/*
 * Drives the level's animal scripts through whole rounds. Each test builds a numbered level with
 * the Scene helpers, places animals with Beast or Animal at given x and z, and closes the
 * objective screen to start play. It then advances the host clock and checks the animations
 * played, deaths, escapes and which end panel appears. The panels levelUp, gameOverTex, replayBtn
 * and lvlBtn start disabled at y 1.5, so a finished slide shows as that y falling below about
 * 0.52. Bullet.killedMultipleBears is set directly to reach level-up counts without shooting.
 */
using UnityEngine;
using Xunit;

public class AnimalTests : Scene
{
	/// <summary>
	/// Used to check whether a panel's texture has been switched on.
	/// </summary>
	static GUITexture Texture(string name) { return GameObject.Find(name).guiTexture; }

	[Fact]
	public void ABearReachingTheStagBitesItAndLosesTheRound()
	{
		PlayLevel(6, () =>
		{
			Make("StagTarget", x: 10, z: 100);
			// The bear starts 10 units behind the stag on the same x and runs five times as fast.
			Beast<DeerSixth>("STAG", "Untagged", 10, 0, 2);
			Beast<Bear>("BEAR", "bear", 10, -10, 10);
		});
		Send("UICamera", "closeObjective");
		Host.Seconds(3);
		// Exactly one bite is expected, so the attack plays once rather than on every frame the
		// bear stays in reach.
		Assert.Equal(new[] { "2LegsBiteAttack" }, GameObject.Find("BEAR").animation.played);
		Assert.True(GameObject.Find("STAG").GetComponent<DeerSixth>().isDead);
		Assert.Equal(new[] { "death" }, GameObject.Find("STAG").animation.played);
		Assert.NotNull(GameObject.Find("gameover"));
	}

	[Fact]
	public void AShotBearSlidesItsPanelWhoseReplayButtonWorksOnlyAfterTheSlide()
	{
		PlayLevel(6, () =>
		{
			Make("StagTarget", z: 100);
			Beast<DeerSixth>("STAG", "Untagged", 10, 50);
			// The bear's starting x of -10 is checked again after it is shot, to show it stays
			// where it fell.
			Beast<Bear>("BEAR", "bear", -10, 50, 5);
		});
		GameObject bear = GameObject.Find("BEAR");
		Send("UICamera", "closeObjective");
		// animPlay stands in for the bear being shot: it should play 4LegsDeath and switch the
		// levelUp panel on.
		Send("BEAR", "animPlay");
		Assert.Contains("4LegsDeath", bear.animation.played);
		Assert.True(Texture("levelUp").enabled);
		// The first replay click comes before the panel has slid. So after 2.9 s the bear must
		// still exist and the panel must still sit at its starting y of 1.5.
		Host.Click(GameObject.Find("replayBtn"));
		Host.Seconds(2.9f);
		Assert.True(bear);
		Assert.Equal(1.5f, GameObject.Find("levelUp").transform.position.y);
		// By 3.1 s the round has ended: Player1 is removed, the dead bear is still at x -10, and
		// the watching camera is on.
		Host.Seconds(0.2f);
		Assert.Null(GameObject.Find("Player1"));
		Assert.Equal(-10, bear.transform.position.x);
		Assert.True(GameObject.Find("watchCam").GetComponent<Camera>().enabled);
		// 101 steps let the panel slide below 0.52. After that the replay button is enabled, and a
		// click reloads the same scene and destroys the bear.
		Host.Step(101);
		Assert.True(GameObject.Find("levelUp").transform.position.y < 0.52f);
		Assert.True(Texture("replayBtn").enabled);
		Host.Click(GameObject.Find("replayBtn"));
		Host.Step();
		Assert.False(bear);
		Assert.Equal("BRILALIN 6", Loaded());
	}

	[Fact]
	public void TwoShotDeerLevelUpLevelOneAndItsLevelButtonOpensTheLevelPicker()
	{
		PlayLevel(6, () =>
		{
			Wire<LevelOne>(Make("levelOne"));
			// deer1 is straight ahead along z. deer2, on +x, is hit by turning the player 90
			// degrees of yaw before the second shot, and its deerLeg tag still counts.
			Animal("deer1", "deer", 0, 20);
			Animal("deer2", "deerLeg", 20, 0);
		});
		Host.AddScene("levelSelection", () => { });
		Send("UICamera", "closeObjective");
		Send("UICamera", "shoot");
		GameObject.Find("Player1").transform.rotation = Quaternion.Euler(0, 90, 0);
		Send("UICamera", "shoot");
		Host.Step(10);
		// Ten steps let both shots land. Three seconds later LevelOne has cleared the count back
		// to 0 and raised levelUp.
		Assert.Equal(2, StagTarget.deadAnimals);
		Host.Seconds(3);
		Assert.Equal(0, StagTarget.deadAnimals);
		Assert.True(Texture("levelUp").enabled);
		Host.Step(101);
		Host.Click(GameObject.Find("lvlBtn"));
		Host.Step();
		Assert.Equal("levelSelection", Loaded());
	}

	[Fact]
	public void KillsLevelUpAtTheirCountAndNotUnderAGameOver()
	{
		PlayLevel(7, () => Beast<BearSeventh>("BEAR", "bear", 0, 10, 5));
		// Level 7 needs three bears. A count of 2 leaves the panel off; 3 turns it on and resets
		// the static counter to 0.
		Bullet.killedMultipleBears = 2;
		Host.Step();
		Assert.False(Texture("levelUp").enabled);
		Bullet.killedMultipleBears = 3;
		Host.Step();
		Assert.True(Texture("levelUp").enabled);
		Assert.Equal(0, Bullet.killedMultipleBears);
		// A level-up does not stop the bear: once play starts it still bites, and the round is
		// lost.
		Send("UICamera", "closeObjective");
		Host.Seconds(2);
		Assert.Equal(new[] { "2LegsBiteAttack" }, GameObject.Find("BEAR").animation.played);
		Assert.NotNull(GameObject.Find("gameover"));

		PlayLevel(10, () => Beast<Rhino>("RHINOCEROS", "Untagged", 0, 10, 5));
		// While gameOverTex is shown, even 10 kills do not raise levelUp. Hiding it again lets the
		// next frame raise it.
		Texture("gameOverTex").enabled = true;
		Bullet.killedMultipleBears = 10;
		Host.Step();
		Assert.False(Texture("levelUp").enabled);
		Texture("gameOverTex").enabled = false;
		Host.Step();
		Assert.True(Texture("levelUp").enabled);
		Send("UICamera", "closeObjective");
		Host.Seconds(2);
		// The rhino's attack alone is not the loss: gameover appears only two seconds after it.
		Assert.Contains("2HitAttack", GameObject.Find("RHINOCEROS").animation.played);
		Assert.Null(GameObject.Find("gameover"));
		Host.Seconds(2);
		Assert.NotNull(GameObject.Find("gameover"));

		// On level 11 the Level10 script levels up at five kills and removes Player1.
		PlayLevel(11, () => Wire<Level10>(Make("level10")));
		Bullet.killedMultipleBears = 5;
		Host.Step();
		Assert.True(Texture("levelUp").enabled);
		Assert.Null(GameObject.Find("Player1"));
	}

	[Fact]
	public void TheLionCatchesTheZebraWhichLosesTheRoundTwoSecondsLater()
	{
		PlayLevel(9, () =>
		{
			Make("StagTarget", z: 100);
			Beast<Zebra>("ZEBRA", "Untagged", 10, 0, 2);
			// Wire points the lion's target at Player1; here it is replaced with the zebra.
			Beast<Lion>("LION", "Untagged", 10, -10, 10).target = GameObject.Find("ZEBRA").transform;
		});
		Send("UICamera", "closeObjective");
		Host.Seconds(1.5f);
		Assert.Equal(new[] { "bite" }, GameObject.Find("LION").animation.played);
		Assert.Equal(new[] { "death" }, GameObject.Find("ZEBRA").animation.played);
		Assert.Null(GameObject.Find("gameover"));
		Host.Seconds(2);
		Assert.NotNull(GameObject.Find("gameover"));
		// Losing the zebra does not block the level-up count afterwards.
		Bullet.killedMultipleBears = 5;
		Host.Step();
		Assert.True(Texture("levelUp").enabled);
	}

	[Fact]
	public void TheElephantKillsTheLoneLionOnceAndLosesTwoSecondsLater()
	{
		PlayLevel(13, () =>
		{
			Beast<AloneLion>("aloneLION", "Untagged", 10, 20);
			// The elephant is aimed at the lone lion and should use a single tuskAttackL.
			Beast<Elephant>("ELEPHANT", "Untagged", 10, 0, 10).target = GameObject.Find("aloneLION").transform;
		});
		Send("UICamera", "closeObjective");
		Host.Seconds(2.5f);
		Assert.Equal(new[] { "tuskAttackL" }, GameObject.Find("ELEPHANT").animation.played);
		Assert.Equal(new[] { "death" }, GameObject.Find("aloneLION").animation.played);
		Assert.Null(GameObject.Find("gameover"));
		Host.Seconds(2);
		Assert.NotNull(GameObject.Find("gameover"));
	}

	[Fact]
	public void AnythingReachingTheLoneLionSlidesTheGameOverAndEnablesTheButtons()
	{
		PlayLevel(12, () =>
		{
			Beast<AloneLion>("aloneLION", "Untagged", 10, 10);
			// The walker uses the agent's default speed of 3.5. NavMeshAgent.Move steps straight
			// at the destination, so the 10 units take about 2.9 s, leaving the rest of the 8 s
			// for the panel slide.
			Animal("walker", "Untagged", 10, 0).AddComponent<NavMeshAgent>().SetDestination(new Vector3(10, 0, 10));
		});
		Send("UICamera", "closeObjective");
		Host.Seconds(8);
		Assert.True(GameObject.Find("gameOverTex").transform.position.y < 0.52f);
		Assert.True(GameObject.Find("lvlBtn").GetComponent<LevelUpFailButtons>().enabled);
	}

	[Fact]
	public void AnInsaneLevelBoarAttacksByItsNameAndLosesLaterWhileShotAnimalsStop()
	{
		PlayLevel(14, () =>
		{
			// With InsaneLevel on both BOAR and LION, the boar's attack animation is chosen by its
			// object name.
			Beast<InsaneLevel>("BOAR", "Untagged", 0, 10, 10);
			Beast<InsaneLevel>("LION", "Untagged", 10, 40, 10);
			Beast<Rhino>("RHINOCEROS", "Untagged", -10, 40, 10);
			Beast<BearSeventh>("BEAR", "bear", 20, 40, 10);
		});
		Send("UICamera", "closeObjective");
		Host.Seconds(1);
		// Every animal is shot at once. The boar had already played attack1 before death, and the
		// others' z values are recorded to show they stop moving.
		foreach (string name in new[] { "BOAR", "LION", "RHINOCEROS", "BEAR" }) Send(name, "animPlay");
		Assert.Equal(new[] { "attack1", "death" }, GameObject.Find("BOAR").animation.played);
		float lionZ = GameObject.Find("LION").transform.position.z, rhinoZ = GameObject.Find("RHINOCEROS").transform.position.z, bearZ = GameObject.Find("BEAR").transform.position.z;
		Assert.Null(GameObject.Find("gameover"));
		Host.Seconds(2);
		Assert.NotNull(GameObject.Find("gameover"));
		Assert.Equal(lionZ, GameObject.Find("LION").transform.position.z);
		Assert.Equal(rhinoZ, GameObject.Find("RHINOCEROS").transform.position.z);
		Assert.Equal(bearZ, GameObject.Find("BEAR").transform.position.z);
	}

	[Fact]
	public void TheFirstEscapeLosesTheRoundOnceAndStagsAreDestroyed()
	{
		PlayLevel(2, () =>
		{
			GameObject exit = Make("StagTarget", z: 30);
			// The exit gets a collider of radius 2 and a TargetReached that counts escapes.
			exit.AddComponent<Collider>().radius = 2;
			exit.AddComponent<TargetReached>();
			Beast<DeerSixth>("STAG", "Untagged", -5, 20, 5);
			Beast<DeerTenth>("deer10", "deer", 5, 20, 5);
		});
		Send("UICamera", "closeObjective");
		Host.Seconds(3);
		// Both animals escape and are counted. Only STAG is destroyed, and the loss sound is
		// logged once, not once per escape.
		Assert.Equal(2, GameObject.Find("StagTarget").GetComponent<TargetReached>().escapeCount);
		Assert.Null(GameObject.Find("STAG"));
		Assert.NotNull(GameObject.Find("deer10"));
		Assert.Single(Host.log, "PlayClipAtPoint none");
	}
}
