/*
 * Lets a touch drag this object. A touch that begins inside its BoxCollider2D, with no UI under
 * it, snaps the object to the touch point. Moves follow the touch, and release returns the object
 * to x and y zero.
 */
using UnityEngine;

public class DragScript : MonoBehaviour 
{	
    private bool misPickUp = false;
    BoxCollider2D box2d;

    void Start () 
    {
        box2d = GetComponent<BoxCollider2D>();
    }
	
	void Update () 
    {
        InputInfo inputInfo = InputManager.TouchInfo;
        if (inputInfo.isTouch)
        {
            // 点击拖动（单击）
            if (inputInfo.touchState == TouchPhase.Began && IsPickUp())
            {
                SetPosition2D(inputInfo.touchPosition);

                misPickUp = true;
            }

            if (misPickUp && inputInfo.touchState == TouchPhase.Moved)
            {
                SetPosition2D(inputInfo.touchPosition);
            }

            if (misPickUp && inputInfo.touchState == TouchPhase.Ended)
            {
                // On release the object goes back to world x = 0, y = 0; SetPosition2D keeps its
                // z.
                SetPosition2D(new Vector3(0f, 0f, 0f));
                
                misPickUp = false;
            }
        }
    }

    bool IsPickUp()
    {
        if (InputManager.IsSomeUITouched())
        {
            return false;
        }

        InputInfo inputInfo = InputManager.TouchInfo;
        // Tests the raw touch position against the collider in world space, the same coordinates
        // that SetPosition2D writes.
        return box2d.OverlapPoint(inputInfo.touchPosition);
    }

    void SetPosition2D(Vector3 p)
    {
        // Keeps the current depth so that only x and y follow the touch.
        p.z = this.transform.position.z;
        this.transform.position = p;
    }
}
