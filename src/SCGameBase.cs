using UnityEngine;

/// <summary>
/// The base of the framework's scripts: SPGameBase's pause and resume, and OnDrawing, where a
/// script draws its gizmos in the editor.
/// </summary>
public class SCGameBase : SPGameBase
{
    protected virtual void OnDrawing()
    {
    }

    void OnDrawGizmos()
    {
        OnDrawing();
    }
}
