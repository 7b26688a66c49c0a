// Stand-in for ImageEffectBase from Unity's Standard Assets: the base of a camera image effect,
// whose material is made once from its shader.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material m_Material;

	protected Material material
	{
		get
		{
			if (m_Material == null) m_Material = new Material(shader);
			return m_Material;
		}
	}
}
