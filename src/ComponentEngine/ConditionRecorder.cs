/*
 * Declares a completion callback, a checker mode enum and condition type identifiers.
 */
using ComponentEngine;
using UnityEngine;

namespace ComponentEngine
{
    public delegate void ConditionDone();

	public enum ECheckerModel
	{
		EEnter = 0,
		EExit = 1,
		EAll = 2,
	}

	/// <summary>
	/// Backed by short; opposite checks sit 100 apart, e.g. EHpMoreThan 3 and EHpLessThan 103,
	/// EDestroyTower 13 and ELoseTower 113.
	/// </summary>
	public enum EConditionType : short
	{
		EInTime = 1,
		EBattleNumber = 2,
		EHpMoreThan = 3,
		EShiftTimeLessThan = 4,
		EWithFashion = 5,
		EBackHitMoreThan = 6,
		EUseSkill = 7,
		EKillMonster = 8,
		EWithPet = 9,
		EWithPetCount = 10,
		EFinishFuben = 11,
		EHurtTimeLessThan = 12,
		EDestroyTower = 13,
		EFinishEscort = 14,
		EOutTime = 101,
		EHpLessThan = 103,
		EShiftTimeMoreThan = 104,
		EHurtTimeMoreThan = 112,
		ELoseTower = 113,
	}
}
