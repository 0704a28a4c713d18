using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The player started as its command line starts it, fed typed commands; gives back what it
/// prints.
/// </summary>
public class PlayerRun : IDisposable
{
    readonly TextWriter m_console = Console.Out;
    readonly StringWriter m_output = new StringWriter();
    readonly Player m_player;
    int m_read;

    /// <summary>A new start of the player: the scripts' statics too are as a new process has them.</summary>
    public PlayerRun(params string[] args)
    {
        SPGameBase.setGameResume();
        SCTouchBaseRoot2D.SetCustomMode(1);
        SCSound.defaultPath = "";
        Console.SetOut(m_output);
        m_player = new Player(args);
    }

    /// <summary>False once the player has stopped.</summary>
    public bool Running { get; private set; } = true;

    /// <summary>Runs the commands; returns what was printed since the last call.</summary>
    public string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Running = m_player.Execute(command);
        }
        string all = m_output.ToString();
        string output = all.Substring(m_read);
        m_read = all.Length;
        return output;
    }

    public string Dump(string path)
    {
        return Do("dump " + path);
    }

    public GameObject Find(string path)
    {
        return Engine.Find(path);
    }

    public void Dispose()
    {
        Console.SetOut(m_console);
    }
}
