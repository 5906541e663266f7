/*
 * Plain data holders for a skill's stats and cooldown state and for one attack's cached record.
 * Refresh copies every field from another SkillData, including the current and last cold times.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class SkillData
    {
        public int iBaseSkillId;
        public int iRealSkillId;
        public int iLevel;
        public int iCostEnergy;
        public int iPos;
        public int[] iRecoveryEnergy;
        public float fColdTime;
        public float fReduceEnergy;
        public float fReduceSkillCold;
        public float fHarmAddRate;
        public int iExtraBuff;
        public float fMaxAttackRange;
        public float fMinAttackRange;

        public float fCurrColdTime = 0;
        public float lastColdTime = 0;

        public SkillData()
        {
        }

        /// <summary>
        /// A null data throws NullReferenceException at the first field read.
        /// </summary>
        public void Refresh(SkillData data)
        {
            iBaseSkillId = data.iBaseSkillId;
            iRealSkillId = data.iRealSkillId;
            iLevel = data.iLevel;
            iCostEnergy = data.iCostEnergy;
            iPos = data.iPos;
            // The array is copied by reference, so both objects share one iRecoveryEnergy array
            // afterwards.
            iRecoveryEnergy = data.iRecoveryEnergy;
            fColdTime = data.fColdTime;
            fReduceEnergy = data.fReduceEnergy;
            fReduceSkillCold = data.fReduceSkillCold;
            fHarmAddRate = data.fHarmAddRate;
            iExtraBuff = data.iExtraBuff;
            fMaxAttackRange = data.fMaxAttackRange;
            fMinAttackRange = data.fMinAttackRange;
            fCurrColdTime = data.fCurrColdTime;
            lastColdTime = data.lastColdTime;
        }
    }

    /// <summary>
    /// Holds one attack's number, base skill id, hit-handled flag and recovery energy, stored as a
    /// single int unlike SkillData's array.
    /// </summary>
    public class AttackCache
    {
        public int iAttackNumber;
        public int iBaseSkillId;
        public bool hadHandleHit;
        public int iRecoveryEnergy;

        public AttackCache()
        {
        }
    }
}
