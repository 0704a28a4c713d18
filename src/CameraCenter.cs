/*
 * Shows at most one child model at a time. ShowTheModel hides the current model, maps direct
 * children by name to their ObjectTouchHandle, activates the named child and resets its data.
 * Awake publishes the instance on GameBulletinBoard.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraCenter : MonoBehaviour 
{
    Dictionary<string, ObjectTouchHandle> mDicModels;
    Transform currentShowModel;

    void Awake() 
    {
        GameBulletinBoard.CameraCenter = this;
    }

    public void HideAllModel() 
    {
        if (currentShowModel != null) 
        {
            currentShowModel.gameObject.SetActive(false);
            currentShowModel = null;
        }
    }

    /// <summary>
    /// HideAllModel runs first, so an unknown name logs a warning and leaves no model shown.
    /// </summary>
    public void ShowTheModel(string modelName) 
    {
        HideAllModel();

        if (currentShowModel == null) 
        {
            InitModelDic();
            if (!mDicModels.ContainsKey(modelName))
            {
                Debug.LogWarning(string.Format("{0} not exist!", modelName));
                return;
            }
            else
            {
                ObjectTouchHandle oth = mDicModels[modelName];
                currentShowModel = oth.transform;
                currentShowModel.gameObject.SetActive(true);
                oth.ResetInitData();
            }
        }
    }

    void InitModelDic() 
    {
        if (mDicModels == null) 
        {
            mDicModels = new Dictionary<string, ObjectTouchHandle>();
        }

        // Enumerating a Transform yields direct children only. The map is refreshed on every show;
        // names already present keep their first entry, and newly added children are picked up.
        foreach (Transform child in transform) 
        {
            if (child == transform) 
            {
                continue;
            }
            
            if (!mDicModels.ContainsKey(child.name)) 
            {
                mDicModels.Add(child.name, child.GetComponent<ObjectTouchHandle>());
            }
        }
    }
}
