/*
 * Runs each camera frame through the ImageEffectBase material in one blit, so that material alone
 * sets the tint.
 */
using UnityEngine;

// Sepia tone post-effect

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Color Adjustments/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase { 
    void OnRenderImage (RenderTexture source, RenderTexture destination) {
        Graphics.Blit (source, destination, material);		
    }	
}
