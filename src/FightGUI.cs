/*
 * Records the boss warning type and the game time its display ends.
 */
using UnityEngine;

public class FightGUI
{
	public CheckpointType bossWarningType;
	public float fBossWarningEndTime;

	public void SetBossWarning(CheckpointType type, float seconds)
	{
		bossWarningType = type;
		fBossWarningEndTime = Time.time + seconds;
	}
}
