/*
 * Recolors each rendered frame by binding textureRamp as _RampTex and blitting source to
 * destination through the inherited material.
 */
using UnityEngine;

[AddComponentMenu ("Image Effects/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase
{
	public Texture textureRamp;

	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{		
		material.SetTexture("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
