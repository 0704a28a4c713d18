/*
 * Keeps a tug-of-war score between the player and the AI. Each attack moves the same amount from
 * one side to the other, so the two sides always add up to 100, and their signed difference
 * divided by 100 gives the progress used for the win and lose checks.
 */
using UnityEngine;

[System.Serializable]
public class GL07_GameData
{
	const int Count = 100;
	private int PlayerPow;
	private int AIPow;
	public GL07_GameData()
	{
		Reset();
	}

	public void	Reset()
	{
		PlayerPow = 50;
		AIPow = 50;
	}

	public void	Attack(float factor = 1)
	{
		// At factor 1 the player goes from 50/50 to 55/45, a progress of 0.1, so ten attacks reach
		// 100/0 and a progress of 1. The cast truncates, so a factor of 0.1 moves nothing.
		int value = (int)(5 * factor);
		PlayerPow += value;
		AIPow -= value;
		if(PlayerPow > Count)
		{
			PlayerPow = Count;
			AIPow = 0;
		}

		if(AIPow > Count)
		{
			AIPow = Count;
			PlayerPow = 0;
		}
	}

	public float	getProcess()
	{
		return (PlayerPow - AIPow) * 1.0f / Count;
	}

	public bool IsWin()
	{
		return getProcess() > 0.99f;
	}

	public bool IsLose()
	{
		return getProcess() < -0.99f;
	}
}
