/*
 * Lets every subclass instance follow one global pause flag. On each Update an instance compares
 * the flag with its own last value and calls onPause or onResume once on a change. It then runs
 * updatePause or updateRun for that frame.
 */
using UnityEngine;
using System.Xml.Serialization;

public class SPGameBase : MonoBehaviour
{
    private static bool ms_gloalPauseFlag = false;
    public static void setGamePause()
    {
        ms_gloalPauseFlag = true;
    }
    public static void setGameResume()
    {
        ms_gloalPauseFlag = false;
    }
    public static bool IsGamePause()
    {
        return ms_gloalPauseFlag;
    }

    bool m_ispause = false;
    protected virtual void Awake() { }
    /// <summary>
    /// Subclasses that override Update must call this base version to keep the pause handling.
    /// </summary>
    protected virtual void Update()
    {
        if (ms_gloalPauseFlag != m_ispause)
        {
            if (m_ispause && !ms_gloalPauseFlag)
            {
                onResume();
            }
            else
            {
                onPause();
            }
            m_ispause = ms_gloalPauseFlag;
        }

        if (m_ispause)
        {
            updatePause();
        }
        else
        {
            updateRun();
        }
    }
    protected virtual void updateRun()
    {
    }
    protected virtual void updatePause()
    {
    }
    protected virtual void onPause()
    {
    }
    protected virtual void onResume()
    {
    }
}
