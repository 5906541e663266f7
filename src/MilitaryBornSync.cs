/*
 * Carries the values needed to spawn one unit: identity and model, placement and camp, skills and
 * AI script, visual ids, size and skin, and combat stats.
 */
using System.Collections.Generic;
using UnityEngine;
using ComponentEngine;

/// <summary>
/// A request to the engine to load a unit's assets and spawn it.
/// </summary>
public class MilitaryBornSync
{
	/// <summary>
	/// bigType uses the engine's unit type enum, while smallType is a raw byte with no enum of its
	/// own here.
	/// </summary>
	public EUnitType bigType;
	public byte smallType;
	public string strName;
	public int iBaseId;
	public int iRealId;
	public string strModelName;
	public bool isPreLoadAsset;
	public Vector3 bornPos;
	public Vector3 bornDir;
	public byte iCamp;
	public bool isEulerAngles;
	public int[] skills;
	public string strAiScript;
	public int iBlindVisual;
	public int iBornAction;
	public int iBornVisual;
	public int iHitVisual;
	public int iNormalDeathVisual;
	public int iCritDeathVisual;
	public float fSize;
	public Color skinColor;
	public string strSkinTex;
	/// <summary>
	/// The values from here down are plain numbers, and this class checks none of their ranges.
	/// </summary>
	public int iMaxHp;
	public int iMaxEnergy;
	public float fRecoveryHp;
	public float fRecoveryEnergy;
	public int iAttack;
	public int iDefense;
	public float fAttackInterval;
	public float fMoveSpeed;
	public int iPoFang;
	public int iHit;
	public int iDodge;
	public int iCrit;
	public float fAttackRecHp;
	public float fAttackRecEnergy;
	public int iTenacity;
	public float fCritHurtRate;
	public float fReduceSkillCold;
	public float fHarmAddRate;
	public float fHarmRedRate;
	public int iMaxArmor;
	public float fArmorRecovery;
	public int iDodgeNeed;
	public int iCritNeed;
	public int iDefenseNeed;
	public float fAlertRange;
	public float fChaseRange;
	public List<Vector3> patrols;
}
