/*
 * Queues model load requests and loads them one at a time from Resources, using a coroutine on the
 * MonoBehaviour passed in. The owner must call Update every frame; when nothing is loading, Update
 * picks a pending request and starts its coroutine. When a load finishes, the callback gets the
 * asset, the request leaves the queue, and the name is recorded so later requests for it are
 * ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AsyncLoadClass
{
    /// <summary>
    /// 异步加载模型
    /// </summary>
    /// <returns></returns>
    IEnumerator mloadAsyncModeIEnumerator;
    MonoBehaviour mono;
    public AsyncLoadClass(MonoBehaviour mono)
    {
        needLoadModel = new List<LoadInfo>();
        mdicHasLoadModelName = new Dictionary<string, bool>();
        this.mono = mono;
    }

    public void Update()
    {
        if (currentLoad == null)
        {
            // GetNextLoadInfo scans from the end of the list, so the newest pending request is
            // taken first.
            currentLoad = GetNextLoadInfo();
            if (mloadAsyncModeIEnumerator == null && currentLoad != null)
            {
                mloadAsyncModeIEnumerator = LoadAsyncModelSingleThread(currentLoad.ModelName, currentLoad.DoComplete);
                mono.StartCoroutine(mloadAsyncModeIEnumerator);
            }
        }
    }

    IEnumerator LoadAsyncModelSingleThread(string modelName, System.Action<GameObject> e)
    {
        ResourceRequest resourceRequest = Resources.LoadAsync<GameObject>("Need/" + modelName);

        while (!resourceRequest.isDone)
        {
            yield return 0;
        }
        // Receives null if no GameObject exists at Need/ plus the model name.
        e(resourceRequest.asset as GameObject);
        mloadAsyncModeIEnumerator = null;
        needLoadModel.Remove(currentLoad);
        mdicHasLoadModelName.Add(currentLoad.ModelName, true);
        currentLoad = null;
    }

    LoadInfo currentLoad;
    List<LoadInfo> needLoadModel;
    Dictionary<string, bool> mdicHasLoadModelName;

    /// <summary>
    /// 加载模型
    /// </summary>
    /// <param name="e"></param>
    public void LoadAsyncModel(string modelName, Action<GameObject> e)
    {
        if (mdicHasLoadModelName.ContainsKey(modelName))
        {
            return;
        }
        needLoadModel.Add(new LoadInfo() { ModelName = modelName, DoComplete = e });
    }

    /// <summary>
    /// 获取下一个加载信息
    /// </summary>
    /// <returns></returns>
    LoadInfo GetNextLoadInfo()
    {
        int index = needLoadModel.Count;
        // Scanning backwards lets RemoveAt drop already-loaded entries without skipping any. For
        // example, with two queued requests for "A", once the later one loads, the earlier one is
        // discarded here and its callback never runs.
        while (index-- > 0)
        {
            LoadInfo info = needLoadModel[index];
            if (mdicHasLoadModelName.ContainsKey(info.ModelName))
            {
                needLoadModel.RemoveAt(index); //去掉
            }
            else
            {
                return info;
            }
        }
        return null;
    }
}

public class LoadInfo
{
    public string ModelName;
    public Action<GameObject> DoComplete;
}
