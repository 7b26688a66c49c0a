// The start: does the host's part that Unity's player and scene files would do. It builds the
// scenes it plays in code, starts "startMenu", presses Play and the first level, shoots the deer
// and prints what each screen shows.
using System;
using UnityEngine;

class Program
{
	static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	static T Text<T>(string name) where T : Component, new() { return Make(name).AddComponent<T>(); }

	static void Main()
	{
		Host.AddScene("startMenu", () => Make("menu").AddComponent<startMenuManager>().loadingScreen = Make("loading", active: false));
		Host.AddScene("levelSelection", () =>
		{
			dummyLevelSelect select = Make("levels").AddComponent<dummyLevelSelect>();
			select.levelStatus = new int[15];
			select.lockGameObject = new GameObject[15];
			select.BtnGameObject = new GameObject[15];
			for (int i = 1; i < 15; i++)
			{
				select.lockGameObject[i] = Make("lock" + i);
				select.BtnGameObject[i] = Make("level" + i, active: false);
			}
			select.loadingLevel = Make("loading", active: false);
		});
		Host.AddScene("BRILALIN 1", () =>
		{
			GameObject ui = Make("UICamera", "MainCamera");
			controlManager control = ui.AddComponent<controlManager>();
			control.pauseMenu = Make("pause", active: false);
			control.objectiveScreen = Make("objective", active: false);
			control.gameoverScreen = Make("gameover", active: false);
			control.gamewinScreen = Make("gamewin", active: false);
			control.gameOverText = Text<tk2dSprite>("resultText");
			levelManager level = ui.AddComponent<levelManager>();
			level.currentLevel = 1;
			level.timeObject = Make("timer");
			level.minText = Text<tk2dTextMesh>("min");
			level.secText = Text<tk2dTextMesh>("sec");
			level.remainingAnimalTracker = Text<tk2dTextMesh>("tracker");
			GameObject bullet = Make("bullet");
			bullet.AddComponent<Bullet>();
			Host.Asset(bullet);
			GameObject player = Make("Player1", "Player1");
			player.AddComponent<Collider>();
			playerManager gun = player.AddComponent<playerManager>();
			gun.bullet = bullet;
			gun.scope = Make("scope", active: false);
			gun.guns = new[] { Make("SVD"), Make("SVD-FA"), Make("MSR"), Make("LSAT"), Make("Barrett") };
			GameObject deer = Make("deer", "deer");
			deer.transform.position = new Vector3(20, 0, 30);
			deer.AddComponent<Collider>().radius = 1;
			deer.AddComponent<Animation>();
		});

		Application.LoadLevel("startMenu");
		Host.Step();
		Show();
		GameObject.Find("menu").SendMessage("playBtn");
		Host.Step();
		Show();
		GameObject.Find("levels").SendMessage("load1");
		Host.Step(2);
		Show();
		Console.WriteLine("  objective shown: " + GameObject.Find("objective").active + ", time scale " + Time.timeScale);
		GameObject ui = GameObject.Find("UICamera");
		ui.SendMessage("closeObjective");
		ui.SendMessage("aim");
		GameObject player = GameObject.Find("Player1");
		player.transform.LookAt(GameObject.Find("deer").transform);
		Console.WriteLine("  scope shown: " + GameObject.Find("scope").active + "; shooting at the deer");
		ui.SendMessage("shoot");
		Host.Seconds(1.5f);
		Show();
		Console.WriteLine("  unlockedLvl2: " + PlayerPrefs.GetInt("unlockedLvl2") + ", win screen: " + GameObject.Find("gamewin").active
			+ ", text: " + GameObject.Find("resultText").GetComponent<tk2dSprite>().spriteName);
	}

	static void Show()
	{
		GameObject tracker = GameObject.Find("tracker");
		Console.WriteLine("scene " + Host.scenes[Application.loadedLevel].Key + ": coins " + PlayerPrefs.GetInt("coins")
			+ (tracker ? ", tracker " + tracker.GetComponent<tk2dTextMesh>().text : ""));
	}
}
