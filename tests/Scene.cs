using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the game; it builds its scenes' objects in code as the host does.</summary>
public abstract class Scene
{
	protected Scene()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Host.Reset();
		StagTarget.deadAnimals = 0;
		Bullet.killedMultipleBears = 0;
		UnityAndroid.MobilecoreAndroid.asked.Clear();
		Graphics.blits.Clear();
	}

	protected static GameObject Make(string name, string tag = "Untagged", bool active = true, float x = 0, float z = 0)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	protected static T Add<T>(string name, bool active = true) where T : Component, new() { return Make(name, active: active).AddComponent<T>(); }

	/// <summary>Registers the scene, with filler scenes before it up to its build index, and loads it.</summary>
	protected static void Play(string name, Action build, int index = 0)
	{
		while (Host.scenes.Count < index) Host.AddScene("scene" + Host.scenes.Count, () => { });
		Host.AddScene(name, build);
		Application.LoadLevel(name);
		Host.Step();
	}

	protected static string Loaded() { return Host.scenes[Application.loadedLevel].Key; }

	protected static void Send(string target, string message, object value = null) { GameObject.Find(target).SendMessage(message, value); }

	/// <summary>A level's objects: the UI camera with controlManager and levelManager, the player with its gun, a bullet prefab.</summary>
	protected static levelManager Level(int number)
	{
		GameObject ui = Make("UICamera", "MainCamera");
		controlManager control = ui.AddComponent<controlManager>();
		control.pauseMenu = Make("pause", active: false);
		control.objectiveScreen = Make("objective", active: false);
		control.gameoverScreen = Make("gameover", active: false);
		control.gamewinScreen = Make("gamewin", active: false);
		control.gameOverText = Add<tk2dSprite>("resultText");
		levelManager level = ui.AddComponent<levelManager>();
		level.currentLevel = number;
		level.timeObject = Make("timer");
		level.minText = Add<tk2dTextMesh>("min");
		level.secText = Add<tk2dTextMesh>("sec");
		level.remainingAnimalTracker = Add<tk2dTextMesh>("tracker");
		GameObject bullet = Make("bullet");
		bullet.AddComponent<Bullet>();
		Host.Asset(bullet);
		GameObject player = Make("Player1", "Player1");
		player.AddComponent<Collider>();
		playerManager gun = player.AddComponent<playerManager>();
		gun.bullet = bullet;
		gun.scope = Make("scope", active: false);
		gun.guns = new[] { Make("gun1"), Make("gun2"), Make("gun3"), Make("gun4"), Make("gun5") };
		Add<Camera>("watchCam").enabled = false;
		foreach (string name in new[] { "levelUp", "gameOverTex", "replayBtn", "lvlBtn" })
		{
			GameObject panel = Make(name);
			panel.transform.position = new Vector3(0.5f, 1.5f, 0);
			panel.AddComponent<GUITexture>().enabled = false;
			if (name.EndsWith("Btn")) panel.AddComponent<LevelUpFailButtons>().enabled = false;
		}
		return level;
	}

	protected static levelManager PlayLevel(int number, Action animals = null)
	{
		levelManager level = null;
		Play("BRILALIN " + number, () =>
		{
			level = Level(number);
			if (animals != null) animals();
		});
		return level;
	}

	protected static GameObject Animal(string name, string tag, float x, float z)
	{
		GameObject animal = Make(name, tag, x: x, z: z);
		animal.AddComponent<Collider>();
		animal.AddComponent<Animation>();
		return animal;
	}

	/// <summary>An animal with its collider, animation and, with a speed, its agent; its script wired by Wire.</summary>
	protected static T Beast<T>(string name, string tag, float x, float z, float speed = 0) where T : MonoBehaviour, new()
	{
		GameObject go = Animal(name, tag, x, z);
		if (speed > 0) go.AddComponent<NavMeshAgent>().speed = speed;
		return Wire<T>(go);
	}

	/// <summary>Adds the script wired as its level wires it: the panel textures, the player as target, the watching camera.</summary>
	protected static T Wire<T>(GameObject go) where T : MonoBehaviour, new()
	{
		T script = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType == typeof(GUITexture)) f.SetValue(script, GameObject.Find(f.Name.Contains("Up") ? "levelUp" : "gameOverTex").guiTexture);
			if (f.Name == "player") f.SetValue(script, GameObject.Find("Player1"));
			if (f.Name == "target") f.SetValue(script, GameObject.Find("Player1").transform);
			if (f.Name == "cam") f.SetValue(script, GameObject.Find("watchCam").GetComponent<Camera>());
		}
		return script;
	}

	protected static string Tracker() { return GameObject.Find("tracker").GetComponent<tk2dTextMesh>().text; }
}
