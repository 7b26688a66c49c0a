using System;
using System.IO;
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
		Bullet.killedMultipleBeers = 0;
		UnityAndroid.MobilecoreAndroid.asked.Clear();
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
}
