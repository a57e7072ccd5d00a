/*
 * Hands each camera frame and the base class's material to ImageEffects.RenderDistortion, along
 * with the public angle, center and radius that can be set in the Inspector.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase { 
    public Vector2 radius = new Vector2(0.3f, 0.3f);
    public float angle = 50; 
    public Vector2 center = new Vector2 (0.5f, 0.5f);

    void OnRenderImage (RenderTexture source, RenderTexture destination) {
        ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
    }
}
