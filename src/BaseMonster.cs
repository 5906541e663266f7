using System.Collections.Generic;
using UnityEngine;
using ComponentEngine;

/// <summary>
/// One monster template of ti_guaiwu.dat.
/// </summary>
public class BaseMonster
{
	public int iTemplateID;
	public string strName;
	public string strIcon;
	public string strModel;
	public int iLevel;
	public EMonsterType Type;
	public bool isHaveSlowMotion;
	public int iCamp;
	public int iMaxHp;
	public int iMaxEnergy;
	public int iAttack;
	public int iDefense;
	public int iPoFang;
	public int iHit;
	public int iDodge;
	public int iCrit;
	public int iTenacity;
	public float fRecoveryHp;
	public float fRecoveryEnergy;
	public float fAttackRecHp;
	public float fAttackRecEnergy;
	public float fHarmAddRate;
	public float fHarmRedRate;
	public float fCritHurtRate;
	public float fMoveSpeed;
	public float fReduceSkillCold;
	public float fAttackInterval;
	public int iDefenseNeed;
	public int iCritNeed;
	public int iDodgeNeed;
	public int iMaxArmor;
	public float fArmorRecovery;
	public float fAlertRange;
	public float fChaseRange;
	public string strAiScript;
	public int[] iEvent;
	public string strDes;
	public float fVisualScale;
	public int[] skills;
	public float fScale;
	public string strSkinTex;
	public int iBlindVisual;
	public int iBornVisual;
	public int iBornAction;
	public int iHitVisual;
	public int iNormalDeathVisual;
	public int iCritDeathVisual;
	public Color skilColor;

	/// <summary>
	/// (time, reward) pairs in table order.
	/// </summary>
	private List<KeyValuePair<int, int>> drops = new List<KeyValuePair<int, int>>();

	/// <summary>
	/// "id,id,…"; entries that are not numbers are skipped.
	/// </summary>
	public void SetSkill(string str)
	{
		List<int> list = new List<int>();
		foreach (string entry in str.Split(','))
		{
			int id;
			if (int.TryParse(entry, out id))
				list.Add(id);
		}
		skills = list.ToArray();
	}

	/// <summary>
	/// "time,reward|…"; entries without two numbers are skipped.
	/// </summary>
	public void SetDropData(string str)
	{
		drops.Clear();
		foreach (string entry in str.Split('|'))
		{
			string[] parts = entry.Split(',');
			int iTime, iReward;
			if (parts.Length == 2 && int.TryParse(parts[0], out iTime) && int.TryParse(parts[1], out iReward))
				drops.Add(new KeyValuePair<int, int>(iTime, iReward));
		}
	}

	/// <summary>
	/// The reward of the first drop whose time is at least the given time, else the last drop's,
	/// else 0.
	/// </summary>
	public int GetDropId(int time)
	{
		foreach (KeyValuePair<int, int> drop in drops)
		{
			if (drop.Key >= time)
				return drop.Value;
		}
		return drops.Count > 0 ? drops[drops.Count - 1].Value : 0;
	}
}
