using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key (Escape) reaches the panel on top: the one that registered last and is still
/// registered.
/// </summary>
public class IWBackToHome : MonoBehaviour
{
    public interface IOnBackspace
    {
        void OnBack();
    }

    private List<IOnBackspace> m_Panels = new List<IOnBackspace>();

    public void AddEvent(IOnBackspace panel)
    {
        m_Panels.Remove(panel);
        m_Panels.Add(panel);
    }

    public void RemoveEvent(IOnBackspace panel)
    {
        m_Panels.Remove(panel);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && m_Panels.Count > 0)
        {
            m_Panels[m_Panels.Count - 1].OnBack();
        }
    }
}
