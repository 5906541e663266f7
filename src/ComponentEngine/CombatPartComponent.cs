/*
 * A plain data holder: current values and base values sit side by side, and no code here links
 * them, so whatever sets one group must update the other itself.
 */
namespace ComponentEngine
{
	/// <summary>
	/// A unit's live combat stats and the base stats they are built on.
	/// </summary>
	public class CombatPartComponent : DomeComponent
	{
		/// <summary>
		/// Current hit points and energy, held apart from the maxima below.
		/// </summary>
		public int iCurrHp;
		public int iCurrEnergy;
		public int iMaxHp;
		public int iMaxEnergy;
		public int iAttack;
		public int iDefense;
		public int iPoFang;
		public int iCrit;
		public int iTenacity;
		public int iHit;
		public int iDodge;
		public float fMoveSpeed;
		public float fRecoveryHp;
		public float fRecoveryEnergy;
		public float fAttackRecHp;
		public float fAttackRecEnergy;
		public float fCritHurtRate;
		public float fHarmAddRate;
		public float fHarmRedRate;
		public float fReduceSkillCold;
		public float fAttackInterval;
		public int iDefenseNeed;
		public int iCritNeed;
		public int iDodgeNeed;

		/// <summary>
		/// Base values for most stats. The Need thresholds and the current Hp/Energy have no base
		/// copy here, and iBaseZhanliBuchang has no current counterpart.
		/// </summary>
		public int iBaseHp;
		public int iBaseEnergy;
		public int iBaseAttack;
		public int iBaseDefense;
		public int iBasePoFang;
		public int iBaseCrit;
		public int iBaseTenacity;
		public int iBaseHit;
		public int iBaseDodge;
		public float fBaseMoveSpeed;
		public float fBaseRecoveryHp;
		public float fBaseRecoveryEnergy;
		public float fBaseAttackRecHp;
		public float fBaseAttackRecEnergy;
		public float fBaseCritHurtRate;
		public float fBaseHarmAddRate;
		public float fBaseHarmRedRate;
		public float fBaseReduceSkillCold;
		public float fBaseAttackInterval;
		public int iBaseZhanliBuchang;
	}
}
