// Stand-in for 2D Toolkit (a Unity store asset): the sprite, text mesh and button members that the
// game's scripts use. Nothing is drawn: the sprite name, colour and text are kept.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public string spriteName;

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dButton : MonoBehaviour { }
