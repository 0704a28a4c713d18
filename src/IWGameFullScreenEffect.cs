using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The celebration that ends a mini-game: a full-screen particle effect at the top of the view.
/// It plays for its seconds (a negative time: the default), then does the action, shows the end
/// panel when the app's panels are there, and goes.
/// </summary>
public class IWGameFullScreenEffect : MonoBehaviour
{
    private const float DefaultSeconds = 3;

    private Action m_Done;

    public static IWGameFullScreenEffect Holder(float seconds, Action done = null)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("IWGameFullScreenEffect: celebration");
        }
        GameObject go = new GameObject(typeof(IWGameFullScreenEffect).Name, typeof(ParticleSystem));
        Transform view = Camera.main.transform;
        go.transform.position = new Vector3(view.position.x, view.position.y + Camera.main.orthographicSize, 0);
        go.GetComponent<ParticleSystem>().Play();
        IWGameFullScreenEffect effect = go.AddComponent<IWGameFullScreenEffect>();
        effect.m_Done = done;
        effect.StartCoroutine(effect.Play(seconds < 0 ? DefaultSeconds : seconds));
        return effect;
    }

    IEnumerator Play(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (m_Done != null)
        {
            m_Done();
        }
        if (Singleton<IWNguiMgr>.Single != null)
        {
            Singleton<IWNguiMgr>.Single.setPanelVisible(IWNguiMgr.NguiPanelType.PanelEnd, true);
        }
        Destroy(gameObject);
    }
}
