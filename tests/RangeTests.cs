/*
 * Covers the firing-range scripts and camera helpers: an AI soldier, hit targets and their stand,
 * a kill camera that follows a shot deer, and frame-driven effects, spinner and ads. Hurt sums the
 * damage the soldier's Hit messages deal to the player. Near compares vectors within 0.01, so
 * rounding in rotations does not fail the asserts.
 */
using System;
using UnityEngine;
using Xunit;

public class RangeTests : Scene
{
	class Hurt : MonoBehaviour
	{
		public int taken;

		/// <summary>
		/// Reached through SendMessage("Hit") and adds up every power received.
		/// </summary>
		void Hit(int power) { taken += power; }
	}

	static GameObject RangePlayer()
	{
		// The range finds its player by the Player tag, not the Player1 tag the levels use.
		GameObject player = Make("Player", "Player");
		player.AddComponent<Collider>();
		return player;
	}

	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

	[Fact]
	public void TheSoldierSeesWalksUpAndHitsThePlayerAndDiesPastItsCooldown()
	{
		BRILALINSimpleIA soldier = null;
		Play("range", () =>
		{
			RangePlayer().AddComponent<Hurt>();
			soldier = Add<BRILALINSimpleIA>("soldier");
			// The soldier starts 8 units ahead. After 4 s it should be within 1.5 units of the
			// player at the origin, have hit it at least twice, and end on the idle-shoot
			// animation.
			soldier.transform.position = new Vector3(0, 0, 8);
			soldier.gameObject.AddComponent<Collider>();
			soldier.gameObject.AddComponent<Rigidbody>();
			soldier.IAHead = soldier.transform;
			soldier.Avatar = Add<Animation>("avatar").transform;
			soldier.DeadBody = Make("body");
			// DeadBody is registered as an asset so it can be cloned, and the clone appears as
			// body(Clone).
			Host.Asset(soldier.DeadBody);
		});
		Host.Seconds(4);
		Assert.True(Vector3.Distance(soldier.transform.position, Vector3.zero) <= 1.5f);
		Assert.True(GameObject.Find("Player").GetComponent<Hurt>().taken >= 2);
		Assert.Contains("PWalk2W", GameObject.Find("avatar").animation.played);
		Assert.Equal("PIdle2Shoot", GameObject.Find("avatar").animation.played[^1]);

		// Two hits in the same frame leave health at 5. After 1.1 s a third hit destroys the
		// soldier and spawns the body clone where it stood.
		soldier.SendMessage("Hit", 10);
		soldier.SendMessage("Hit", 10);
		Assert.Equal(5, soldier.IAHealth);
		Host.Seconds(1.1f);
		Vector3 at = soldier.transform.position;
		soldier.SendMessage("Hit", 10);
		Host.Step();
		Assert.False(soldier);
		Near(at, GameObject.Find("body(Clone)").transform.position);
	}

	[Fact]
	public void TargetsFallOnTheSixthHitAndResetOutOfRangeWhileTheStandFacesThePlayer()
	{
		MonoBehaviour[] targets = null;
		Play("range", () =>
		{
			// Stand at (5,0,5) and player at (0,3,0) give a flat direction of (-5,-5), a yaw of
			// atan2(-5,-5) = 225 degrees; the 3 of height is ignored.
			RangePlayer().transform.position = new Vector3(0, 3, 0);
			Add<TargetSocle>("stand").transform.position = new Vector3(5, 0, 5);
			targets = new MonoBehaviour[] { Add<Target>("target"), Add<TargetBRILALIN>("targetB") };
		});
		Host.Step(20);
		Near(new Vector3(0, 225, 0), GameObject.Find("stand").transform.eulerAngles);
		foreach (MonoBehaviour target in targets)
		{
			// Five hits leave a target upright, facing forward. The sixth tips it so its forward
			// points up.
			for (int i = 0; i < 5; i++) target.SendMessage("Hit", 1);
			Host.Step(20);
			Near(Vector3.forward, target.transform.forward);
			target.SendMessage("Hit", 1);
			Host.Step(20);
			Near(Vector3.up, target.transform.forward);
		}
		// The player moves 20 units away for one frame and then returns, which should stand every
		// target back up.
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 20);
		Host.Step();
		GameObject.Find("Player").transform.position = Vector3.zero;
		Host.Step(20);
		foreach (MonoBehaviour target in targets) Near(Vector3.forward, target.transform.forward);
	}

	[Fact]
	public void TheKillCamWatchesTheShotDeerFromAWholeUnitOffsetAndFollowsIt()
	{
		PlayLevel(1, () =>
		{
			Animal("deer", "deer", 0, 30);
			Add<CameraBullet>("killCam");
		});
		Send("UICamera", "closeObjective");
		Send("UICamera", "shoot");
		Host.Step(10);
		Transform cam = GameObject.Find("killCam").transform, deer = GameObject.Find("deer").transform;
		Vector3 offset = cam.position - deer.position;
		// The camera sits at a whole-unit offset, x and z within -25 to 24 and y within 2 to 4. It
		// looks at the deer and keeps looking after the deer moves.
		Assert.InRange(offset.x, -25, 24);
		Assert.InRange(offset.y, 2, 4);
		Assert.InRange(offset.z, -25, 24);
		Assert.Equal(MathF.Round(offset.x), offset.x);
		Assert.Equal(MathF.Round(offset.y), offset.y);
		Near((deer.position - cam.position).normalized, cam.forward);
		deer.position = new Vector3(40, 0, 0);
		Host.Step();
		Near((deer.position - cam.position).normalized, cam.forward);
	}

	[Fact]
	public void EffectsSpinnerAndAdsDoTheirFrameWork()
	{
		ColorCorrectionEffect effect = null;
		Play("range", () =>
		{
			effect = Add<ColorCorrectionEffect>("camera");
			effect.gameObject.AddComponent<Camera>().targetTexture = new RenderTexture();
			effect.shader = new Shader();
			effect.textureRamp = new Texture();
			Add<simpleRotate>("spinner");
			Add<showAds>("ads");
		});
		// showAds asks for the exit offerwall first, then the offerwall.
		Assert.Equal(new[] { "ShowOfferwallOnExit True", "ShowOfferwall" }, UnityAndroid.MobilecoreAndroid.asked);
		// One render makes exactly one blit into the camera's target, using the effect's shader
		// with the ramp bound to _RampTex.
		effect.GetComponent<Camera>().Render();
		var blit = Assert.Single(Graphics.blits);
		Assert.Same(effect.GetComponent<Camera>().targetTexture, blit.dest);
		Assert.Same(effect.shader, blit.mat.shader);
		Assert.Same(effect.textureRamp, blit.mat.GetTexture("_RampTex"));
		Transform spinner = GameObject.Find("spinner").transform;
		float before = spinner.eulerAngles.y;
		Host.Seconds(1);
		// One second turns the spinner about 50 degrees.
		Assert.InRange(spinner.eulerAngles.y - before, 49.9f, 50.1f);
	}
}
