/*
 * Disables GL.invertCulling while this camera renders and restores the saved value afterwards, so
 * later rendering keeps its previous setting.
 */
using UnityEngine;

public class CameraPreCull : MonoBehaviour {
    
    private bool misRenderInvert = false;
    void OnPreRender()
    {
        misRenderInvert = GL.invertCulling;
        GL.invertCulling = false;
    }

    void OnPostRender()
    {
        GL.invertCulling = misRenderInvert;
    }
}
