using UnityEngine;

public class ARInputSystem : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Input is skipped while any UI element is being touched.
        if (!InputManager.IsSomeUITouched())
        {
            UpdateInput();
        }
    }

    void UpdateInput()
    {
    }
}
