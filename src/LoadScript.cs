/*
 * Loads scene index 1 in the background and slides the "Loading1" marker from x -1.5 to 1.5. The
 * scene is activated once loading and the marker are both nearly complete.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScript : MonoBehaviour
{
    AsyncOperation mTheOpenScene;
  
    private Transform biaoshi;
    private float beginProcess;
    void Start()
    {
        biaoshi = transform.Find("Loading1");
        StartCoroutine(loadScene());
    }




    IEnumerator loadScene()
    {
        yield return new WaitForEndOfFrame();
        AsyncOperation openScene = Application.LoadLevelAsync(1);
        // With activation held, Unity stops progress at 0.9, which is why progress is divided by
        // 0.9 and activation is set by hand in Update.
        openScene.allowSceneActivation = false;
        mTheOpenScene = openScene;
        yield return openScene;
    }


    void Update()
    {
        if (mTheOpenScene != null && !mTheOpenScene.isDone)
        {
            Debug.Log(mTheOpenScene.progress + " p: " + beginProcess);
            // The lerp factor is Time.time, clamped to 1 by Mathf.Lerp, so after the first second
            // beginProcess equals progress/0.9. For example, progress 0.45 puts the marker at x 0.
            beginProcess = Mathf.Lerp(beginProcess, mTheOpenScene.progress / 0.9f, Time.time);
            var target = Mathf.Lerp(-1.5f, 1.5f, Mathf.Clamp01(beginProcess));
            biaoshi.position = new Vector3(target, biaoshi.position.y, biaoshi.position.z);
        }
        if (mTheOpenScene != null && mTheOpenScene.progress >= 0.9f && (beginProcess > 0.98f))
        {
            mTheOpenScene.allowSceneActivation = true;
        }
    }
}
