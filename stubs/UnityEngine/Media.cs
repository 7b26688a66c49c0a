// Stand-in for the Unity engine's animation, cameras, GUI elements, audio and rendering. Nothing
// is drawn or heard here: animations and blits are recorded, sounds are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public readonly List<string> played = new List<string>();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play(string animation)
		{
			played.Add(animation);
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		/// <summary>Renders into targetTexture, passing the image through the camera's image effects.</summary>
		public void Render()
		{
			foreach (Component c in gameObject.components.ToArray())
				if (c is Behaviour b && b.enabled) Host.Call(c, "OnRenderImage", new RenderTexture(), targetTexture);
		}
	}

	public class GUITexture : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("PlayClipAtPoint " + (clip ? clip.name : "none")); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public class Shader : Object { }

	public class Material : Object
	{
		public readonly Shader shader;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(Shader shader) { this.shader = shader; }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
	}

	public static class Graphics
	{
		/// <summary>The blits asked for, in order: there is no renderer to draw them.</summary>
		public static readonly List<(Texture source, RenderTexture dest, Material mat)> blits = new List<(Texture, RenderTexture, Material)>();

		public static void Blit(Texture source, RenderTexture dest, Material mat) { blits.Add((source, dest, mat)); }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
