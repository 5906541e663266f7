/*
 * Defines a skill asset: character display settings, charge timing, an authored attack-distance
 * range, a stack flag and an ordered list of actions. CheckSkill prepares a skill: it drops bullet
 * suits and visual effects that fail validation, numbers the remaining actions, bullets, emitters
 * and hit/parried elements through GenSkillID, and derives the attack-distance range from bullet
 * geometry when none was authored. CheckBullet, GetBulletTrail and GetBulletRange supply that
 * geometry.
 */
using CorrelateLib;
using System;
using System.Collections.Generic;
using UnityEngine;
using ComponentEngine;

[Serializable]
public class Skill : ScriptableObject
{
	public string character;
	public float character_scale = 1.0f;
	public Action charge_action;
	public float charge_base = 0.2f;
	public float charge_time =-1f;

	public float min_attack_dis; //最小攻击距离
	public float max_attack_dis; //最大攻击距离
	public bool can_stack;//是否可以堆叠

	public List<Action> actions = new List<Action>();

	public Skill()
	{
		
	}
	
	
	/// <summary>
	/// Appends source's actions to the existing list rather than replacing it, so calling this on a
	/// non-empty skill keeps both sets.
	/// </summary>
	public void Clone(Skill source) {
		
		character=source.character;
		character_scale = source.character_scale;

		for(int i=0;i<source.actions.Count;i++) {
			actions.Add(source.actions[i]);
		}
		
		
		min_attack_dis=source.min_attack_dis;
		max_attack_dis=source.max_attack_dis;
		can_stack=source.can_stack;
		
	}
	/// <summary>
	/// Counters start at 1 and are passed by ref down the hierarchy, so numbering runs across the
	/// whole skill: two actions with one bullet each get bullet ids 1 and 2.
	/// </summary>
	public static void GenSkillID(Skill skill) {
		int action_counter=1;
		
		int bullet_counter=1;
		int emiter_counter=1;
		int elem_counter=1;
		
		for(int i=0;i<skill.actions.Count;i++) {
			GenActionID(skill.actions[i],ref action_counter,ref bullet_counter,ref emiter_counter,ref elem_counter);
		}
	}
	public static void GenActionID(Action action,ref int action_counter,ref int bullet_counter,ref int emiter_counter,ref int elem_counter) {
		action.baseid=action_counter++;
		for(int i=0;i<action.bullet_suits.Count;i++) {
			GenBulletID(action.bullet_suits[i],ref bullet_counter, ref emiter_counter,ref elem_counter);
		}
	}
	public static void GenElemID(BaseElem elem,ref int counter) {
		
		elem.baseid=counter++;
	}
	public static void GenBulletID(BulletSuit bullet_suit,ref int bullet_counter,ref int emiter_counter, ref int elem_counter) {
		
		// A suit without a bullet consumes no ids, and its emitters stay unnumbered.
		if(bullet_suit.bullet==null) {
			return;
		}
		
		bullet_suit.bullet.baseid=bullet_counter++;
		
		for(int i=0;i<bullet_suit.emiters.Count;i++) {
			GenEmiterID(bullet_suit.emiters[i],ref emiter_counter);
		}
		
		// Hit and parried elements share one counter, so parried ids continue after the hit ids.
		if(bullet_suit.bullet.hit!=null) {
			for(int i=0;i<bullet_suit.bullet.hit.elems.Count;i++) {
				GenElemID(bullet_suit.bullet.hit.elems[i],ref elem_counter);
			}
		}

		if (bullet_suit.bullet.parried!=null){
			for(int i=0;i<bullet_suit.bullet.parried.elems.Count;i++) {
				GenElemID(bullet_suit.bullet.parried.elems[i],ref elem_counter);
			}
		}
	}
	
	public static void GenEmiterID(Emiter emiter,ref int counter)
	{
		emiter.baseid=counter++;
	}
	
	
	#region 硬盘公用
	
	/// <summary>
	/// Widens min/max_attack_dis with each emitter's reach and reports whether the suit has any
	/// emitters; CheckSkill drops suits for which this returns false.
	/// </summary>
	public static bool CheckBullet(Action action, BulletSuit bullet_suit, ref float min_attack_dis,ref float max_attack_dis) {
		if(bullet_suit==null) {
			return false;
		}
		
		if(bullet_suit.bullet!=null) {
			if(bullet_suit.bullet.target!=BulletTarget.Self) {
				for(int i=0;i<bullet_suit.emiters.Count;i++) {
					// pos2 is the nearest spawn point and pos the farthest; shape/mode pairs not
					// handled below leave both at the origin.
					Vector3 pos = Vector3.zero;
					Vector3 pos2 = Vector3.zero;
					
					Quaternion rot = Quaternion.Euler(bullet_suit.emiters[i].emiter_rot);
					
					switch(bullet_suit.emiters[i].shape) {
					case EmitShape.Square:
						switch(bullet_suit.emiters[i].mode) {
						case EmitMode.Random:
							pos2=bullet_suit.emiters[i].emiter_offset;
							if(bullet_suit.emiters[i].emit_count>1) {
								pos=rot*new Vector3(bullet_suit.emiters[i].width,0,bullet_suit.emiters[i].length)+bullet_suit.emiters[i].emiter_offset;
							}
							else {
								pos=pos2;
							}
							break;
						case EmitMode.Spread:
							pos2=bullet_suit.emiters[i].emiter_offset;
							if(bullet_suit.emiters[i].emit_count>1) {
								pos=rot*new Vector3(0,0,bullet_suit.emiters[i].length)+bullet_suit.emiters[i].emiter_offset;
							}
							else {
								pos=pos2;
							}
							
							break;
						}
						break;
					case EmitShape.Circular:
						switch(bullet_suit.emiters[i].mode) {
						case EmitMode.Random:
						case EmitMode.Spread:
							pos2=bullet_suit.emiters[i].emiter_offset+rot*new Vector3(0,0,bullet_suit.emiters[i].start_radius);
							
							if(bullet_suit.emiters[i].emit_count>1) {
								pos=bullet_suit.emiters[i].emiter_offset+rot*new Vector3(0,0,bullet_suit.emiters[i].end_radius);
							}
							else {
								pos=pos2;
							}
							break;
						}
						break;
					}
					
					Vector3 bullet_trail = new Vector3(0, 0, GetBulletTrail(action, bullet_suit.bullet));
					
					Vector2 bullet_range = GetBulletRange(bullet_suit.bullet);
					
					// Example: a Square/Spread emitter with identity rotation, offset (0,0,1),
					// length 4 and count 3 gives pos2 (0,0,1) and pos (0,0,5); a Line path at
					// speed 10 for 0.5 adds trail (0,0,5); a collider of length 2 and width 1
					// gives range (0.5,1). Min becomes 1.5 and max is |(0,0,10)|+1 = 11.
					min_attack_dis =Mathf.Min(pos2.magnitude + bullet_range.x, min_attack_dis);
					max_attack_dis =Mathf.Max((pos + bullet_trail).magnitude + bullet_range.y, max_attack_dis);
				}
			}
			
			// Chained extra bullets are checked recursively into the same range, and an extra suit
			// with no emitters is detached.
			if((!CheckBullet(action,bullet_suit.bullet.extra_bullet_suit,ref min_attack_dis,ref max_attack_dis))) {
				bullet_suit.bullet.extra_bullet_suit=null;
			}
			
		}
		// This is checked even when bullet is null, so such a suit survives if it has emitters.
		return bullet_suit.emiters.Count>0;
	}
	
	/// <summary>
	/// Returns how far the bullet travels: speed times valid_time for Line and AutoTrack, the
	/// action offset for MasterBased, the last spline point's distance for Spline, otherwise 0.
	/// </summary>
	public static float GetBulletTrail(Action action, Bullet bullet) {
		switch(bullet.path.type) {
			case PathType.Line:
			case PathType.AutoTrack:
				return bullet.path.speed * bullet.valid_time;
			case PathType.MasterBased:
				return action.offset.magnitude;
			case PathType.Spline: 
				if(bullet.path.postions.Count > 0) {
					return bullet.path.postions[bullet.path.postions.Count-1].magnitude;
				}
				else {
					return 0;
				}
			case PathType.Static:
				return 0;
			default:
				return 0;
		}
	}
	
	/// <summary>
	/// x is the collider's near reach and y its far reach.
	/// </summary>
	public static Vector2 GetBulletRange(Bullet bullet) {
		switch(bullet.collision.collide_shape) {
			case CollisionShape.Square:
				return new Vector2(Mathf.Min(bullet.collision.length,bullet.collision.width)*0.5f, Mathf.Max(bullet.collision.length,bullet.collision.width)*0.5f);
			case CollisionShape.Fan:
				return new Vector2(bullet.collision.start_radius, bullet.collision.end_radius);
			case CollisionShape.Circular:
				if(bullet.collision.start_radius>0){
					return new Vector2(bullet.collision.start_radius, bullet.collision.end_radius);
				}else{
					// Without an inner radius the near reach is -end_radius; for example, end 2
					// gives (-2, 2), which pulls the minimum attack distance inside the spawn
					// point.
					return new Vector2(-bullet.collision.end_radius, bullet.collision.end_radius);
				}
			case CollisionShape.Sphere:
				return new Vector2(0,bullet.collision.end_radius);
			default:
				return new Vector2(0, 1.0f);
		}
	}
	
	/// 检查特效是否有效
	public static bool CheckVisualEffect (VisualEffect visual_effect) {
		
		if(visual_effect==null || visual_effect.asset==null || visual_effect.asset.Length<1) {
			
			return false;
		}
		
 		return true;
	}

	public static void CheckSkill(Skill skill) {
		
		// These sentinels mean that if no emitter updates them, the authored range is left alone.
		float min_attack_dis=999;
		float max_attack_dis=-999;
		
		for(int i=0;i<skill.actions.Count;i++) {
			for(int j=0;j<skill.actions[i].bullet_suits.Count;j++) {
				if(!CheckBullet(skill.actions[i],skill.actions[i].bullet_suits[j],ref min_attack_dis, ref max_attack_dis)) {
					// Entries are nulled inside the indexed loop and removed afterwards, so
					// indices do not shift mid-iteration.
					skill.actions[i].bullet_suits[j]=null;
				}
			}
			skill.actions[i].bullet_suits.RemoveAll(item => item==null);
			
			for(int j=0; j<skill.actions[i].vfx.Count; j++) {
				if(!CheckVisualEffect(skill.actions[i].vfx[j])) {
					skill.actions[i].vfx[j]=null;
				}
			}
			skill.actions[i].vfx.RemoveAll(item => item==null);
		}
		
		
		// Ids are generated after pruning, so they run contiguously over the surviving suits.
		GenSkillID(skill);
		
		// The derived range is applied only when both authored distances are 0.
		if(skill.min_attack_dis==0 && skill.max_attack_dis==0) {
			if(min_attack_dis!=999 && max_attack_dis!=-999) {
				skill.min_attack_dis=min_attack_dis;
				skill.max_attack_dis=max_attack_dis;
			}
		}
	}
	
	#endregion
}
