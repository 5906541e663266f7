/*
 * Declares pluggable combat formula signatures plus enums for combat display colors and unit
 * attribute identifiers.
 */
namespace ComponentEngine
{
	public delegate float CalcCritRate (int crit, CombatPartComponent target);

	public delegate int CalcFinaDamage (int damage_point, CombatPartComponent attacker, float damage_ori, int defense);

	public delegate int CalcRecovery (int max, int recovery);

	/// <summary>
	/// Each crit color is its plain color plus 10, e.g. ERed 1 becomes ECritRed 11; EGreen and
	/// EDodge have no crit counterpart.
	/// </summary>
	public enum ECombatColor
	{
		ERed = 1,
		ECritRed = 11,
		EYellow = 2,
		ECritYellow = 12,
		EWhite = 3,
		ECritWhite = 13,
		EGreen = 4,
		EDodge = 5,
	}

	/// <summary>
	/// Each iBase or fBase member equals its non-base counterpart plus 60, e.g. iAttack 5 and
	/// iBaseAttack 65; iBaseHp 64 pairs with iMaxHp 4, and fZeroSkillCold 23 has no base member.
	/// </summary>
	public enum EnumAttrType
	{
		iCurrHp = 1,
		iCurEnergy = 2,
		iMaxEnergy = 3,
		iMaxHp = 4,
		iAttack = 5,
		iDefense = 6,
		iPoFang = 7,
		iCrit = 8,
		iTenacity = 9,
		iHit = 10,
		iDodge = 11,
		fMoveSpeed = 12,
		fRecoveryHp = 13,
		fRecEnergy = 14,
		fAttackRecHp = 15,
		fAttackRecEnergy = 16,
		fCritHurtRate = 17,
		fHarmAddRate = 18,
		fHarmRedRate = 19,
		fReduceSkillCold = 20,
		fAttackInterval = 21,
		iZhanliBuchang = 22,
		fZeroSkillCold = 23,
		iDefenseNeed = 30,
		iCritNeed = 31,
		iDodgeNeed = 32,
		iCurrArmor = 33,
		iMaxArmor = 34,
		iBaseHp = 64,
		iBaseEnergy = 63,
		iBaseAttack = 65,
		iBaseDefense = 66,
		iBasePoFang = 67,
		iBaseCrit = 68,
		iBaseTenacity = 69,
		iBaseHit = 70,
		iBaseDodge = 71,
		fBaseMoveSpeed = 72,
		fBaseRecoveryHp = 73,
		fBaseRecEnergy = 74,
		fBaseAttackRecHp = 75,
		fBaseAttackRecEnergy = 76,
		fBaseCritHurtRate = 77,
		fBaseHarmAddRate = 78,
		fBaseHarmRedRate = 79,
		fBaseReduceSkillCold = 80,
		fBaseAttackInterval = 81,
		iBaseZhanliBuchang = 82,
	}
}
