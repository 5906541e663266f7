/*
 * Holds one formula operand: a type tag plus a value that is stored as a number when its text
 * parses as a double and as text otherwise. AdjustOperand resolves text such as "a.gong_ji" at use
 * time. It picks a source (attacker, target, skill or bullet) from the first character and a field
 * from the rest, then stores the fetched value through the Value setter. The text stays in
 * string_value, so each later AdjustOperand call re-reads the current stat.
 */
using System;
using UnityEngine;

namespace ComponentEngine
{
	public class Operand
	{
		/// <summary>
		/// Only this half is returned by Value, and it is left untouched when a non-numeric value
		/// is assigned.
		/// </summary>
		object number_value;//数字常数
		/// <summary>
		/// Source text for AdjustOperand; it is kept after resolution so the operand can be
		/// resolved again.
		/// </summary>
		object string_value;//字符串描述




		public Operand(OperandType type, object value)
		{
			Type = type;
			Value = value;
		}

		public Operand(string opd, object value)
		{
			// Type is inferred from the text opd, while value is routed separately by the Value
			// setter.
			Type = ConvertOpenand (opd);
			Value = value;
		}
	
		public OperandType Type
		{
			get;
			set;
		}

		public object Value
		{
			get { return number_value; }

			set
			{
				// Routing uses IsNumber on the value's text, so a boxed int, a float or the string
				// "0" all land in number_value.
				if (IsNumber (value)) {
					number_value = value;
				} else {
					string_value = value;
				}
			}
		}

		public void AdjustOperand(DomeUnitCore attacker, DomeUnitCore target, SkillHelper skill, Bullet bullet)
		{
			// Numeric operands need no lookup; FUNC and STRING operands both continue.
			if (Type == OperandType.NUMBER)
				return;

			string srcStr = string_value.ToString();
			// The text needs a source character and a separator; with exactly two characters the
			// field name is empty and the lookup yields "0".
			if (srcStr.Length < 2)
				return;

			string masterStr = srcStr [0].ToString ();
			// Character 1 is skipped as a separator: "t.fang_yu" gives source "t" and field
			// "fang_yu".
			string fieldStr = srcStr.Substring (2);

			// Any other first character leaves the current Value unchanged.
			switch (masterStr) {
			case "a":
				Value = GetCombatValue (fieldStr, attacker);
				break;
			case "t":
				Value = GetCombatValue (fieldStr, target);
				break;
			case "s":
				Value = GetSkillValue (fieldStr, skill);
				break;
			case "b":
				Value = GetBulletValue (fieldStr, bullet);
				break;
			}
		}

		/// <summary>
		/// A "(" anywhere makes it FUNC before the numeric test, so "max(1,2)" is FUNC, "2.5" is
		/// NUMBER and "a.level" is STRING.
		/// </summary>
		public static OperandType ConvertOpenand(string opd)
		{
			if (opd.IndexOf ("(") > -1) {
				return OperandType.FUNC;
			} else if (IsNumber (opd)) {
				return OperandType.NUMBER;
			} else {
				return OperandType.STRING;
			}
		}

		public static bool IsNumber(object value)
		{
			double num;
			// The value must be non-null, because ToString is called on it before parsing.
			return double.TryParse (value.ToString (), out num);
		}

		#region Private Var

		//获取战斗值
		private static object GetCombatValue(string field_name, DomeUnitCore unit)
		{
			// A null unit or an unrecognised field name falls through to the string "0", which the
			// Value setter still stores as a number.
			if (unit != null) {
				switch (field_name) {
				//单位
				case "level":
					return unit.iLevel;
				case "sheng_ming":
					return unit.CombatPart.iCurrHp;
				case "neng_liang":
					return unit.CombatPart.iCurrEnergy;
				case "max_shengming":
					return unit.CombatPart.iMaxHp;
				case "max_nengliang":
					return unit.CombatPart.iMaxEnergy;
				case "gong_ji":
					return unit.CombatPart.iAttack;
				case "fang_yu":
					return unit.CombatPart.iDefense;
				case "po_fang":
					return unit.CombatPart.iPoFang;
				case "bao_ji":
					return unit.CombatPart.iCrit;
				case "ren_xing":
					return unit.CombatPart.iTenacity;
				case "ming_zhong":
					return unit.CombatPart.iHit;
				case "shan_bi":
					return unit.CombatPart.iDodge;
				case "yidong_sudu":
					return unit.CombatPart.fMoveSpeed;
				case "shengming_huifu":
					return unit.CombatPart.fRecoveryHp;
				case "nengliang_huifu":
					return unit.CombatPart.fRecoveryEnergy;
				case "gongji_xixue":
					return unit.CombatPart.fAttackRecHp;
				case "gongji_juneng":
					return unit.CombatPart.fAttackRecEnergy;
				case "baoji_shanghai":
					return unit.CombatPart.fCritHurtRate;
				case "shanghai_jiacheng":
					return unit.CombatPart.fHarmAddRate;
				case "shanghai_jianmian":
					return unit.CombatPart.fHarmRedRate;
				case "jineng_lengque":
					return unit.CombatPart.fReduceSkillCold;
				case "gongji_pinlv":
					return unit.CombatPart.fAttackInterval;
				case "fangyu_xuqiu":
					return unit.CombatPart.iDefenseNeed;
				case "baoji_xuqiu":
					return unit.CombatPart.iCritNeed;
				case "shanbi_xuqiu":
					return unit.CombatPart.iDodgeNeed;
				//基础值
				case "jichu_shengming":
					return unit.CombatPart.iBaseHp;
				case "jichu_nengliang":
					return unit.CombatPart.iBaseEnergy;
				case "jichu_gongji":
					return unit.CombatPart.iBaseAttack;
				case "jichu_fangyu":
					return unit.CombatPart.iBaseDefense;
				case "jichu_pofang":
					return unit.CombatPart.iBasePoFang;
				case "jichu_baoji":
					return unit.CombatPart.iBaseCrit;
				case "jichu_renxing":
					return unit.CombatPart.iBaseTenacity;
				case "jichu_mingzhong":
					return unit.CombatPart.iBaseHit;
				case "jichu_shanbi":
					return unit.CombatPart.iBaseDodge;
				case "jichu_yidong_sudu":
					return unit.CombatPart.fBaseMoveSpeed;
				case "jichu_shengming_huifu":
					return unit.CombatPart.fBaseRecoveryHp;
				case "jichu_nengliang_huifu":
					return unit.CombatPart.fBaseRecoveryEnergy;
				case "jichu_gongji_xixue":
					return unit.CombatPart.fBaseAttackRecHp;
				case "jichu_gongji_juneng":
					return unit.CombatPart.fBaseAttackRecEnergy;
				case "jichu_baoji_shanghai":
					return unit.CombatPart.fBaseCritHurtRate;
				case "jichu_shanghai_jiacheng":
					return unit.CombatPart.fBaseHarmAddRate;
				case "jichu_shanghai_jianmian":
					return unit.CombatPart.fBaseHarmRedRate;
				case "jichu_jineng_lengque":
					return unit.CombatPart.fBaseReduceSkillCold;
				case "jichu_gongji_pinlv":
					return unit.CombatPart.fBaseAttackInterval;
				}
			}
			return "0";
		}

		//获取技能值
		private static object GetSkillValue(string field_name, SkillHelper skill)
		{
			// Only "level" is recognised; any other name, or a null skill, yields "0".
			if (skill != null) {
				switch (field_name) {
				case "level":
					return skill.skill_level;
				}
			}
			return "0"; 
		}

		//获取子弹参数值
		private static string GetBulletValue(string field_name, Bullet bullet)
		{
			if (bullet != null) {

			}

			return "0";
		}

		#endregion
	}
}
