/*
 * Builds skills, collisions and hits in memory and checks the static helpers without running
 * frames. CheckSkill prunes empty parts, numbers actions, bullets, emitters and hit elements, and
 * derives the attack range. Collision.Detect tests a target against each shape. Hit keeps its
 * element and shift subtypes through JSON and through its copy constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SkillDataTests
{
	// A line bullet of speed 10 for 0.5 s, hitting a sphere of radius 1.
	static BulletSuit LineSuit(int emiters)
	{
		// Speed 10 for 0.5 s gives a trail of 5; with end radius 1 both enter the maximum range
		// computed by CheckSkill.
		BulletSuit suit = new BulletSuit();
		for (int i = 0; i < emiters; i++)
			suit.emiters.Add(CircularEmiter());
		suit.bullet.path.type = PathType.Line;
		suit.bullet.path.speed = 10;
		suit.bullet.valid_time = 0.5f;
		suit.bullet.collision.collide_shape = CollisionShape.Sphere;
		suit.bullet.collision.end_radius = 1;
		return suit;
	}

	static Emiter CircularEmiter()
	{
		// Offset 1 forward; radii 0.5 and 2 set the nearest and farthest emit points used for the
		// range.
		Emiter emiter = new Emiter();
		emiter.shape = EmitShape.Circular;
		emiter.mode = EmitMode.Spread;
		emiter.emiter_offset = new Vector3(0, 0, 1);
		emiter.start_radius = 0.5f;
		emiter.end_radius = 2;
		emiter.emit_count = 3;
		return emiter;
	}

	[Fact]
	public void CheckSkillPrunesGivesIdsAndSetsRange()
	{
		Action first = new Action();
		BulletSuit kept = LineSuit(1);
		kept.bullet.hit.elems.Add(new HurtElem());
		kept.bullet.parried.elems.Add(new CureElem());
		kept.bullet.extra_bullet_suit = new BulletSuit();
		first.bullet_suits.Add(kept);
		// The empty suit, the vfx without an asset and the empty extra suit are all removed by
		// CheckSkill.
		first.bullet_suits.Add(new BulletSuit());
		first.vfx.Add(new VisualEffect { asset = "fx" });
		first.vfx.Add(new VisualEffect());
		Action second = new Action();
		BulletSuit two = LineSuit(2);
		second.bullet_suits.Add(two);
		Skill skill = new Skill();
		skill.actions.Add(first);
		skill.actions.Add(second);

		Skill.CheckSkill(skill);

		Assert.Single(first.bullet_suits);
		Assert.Null(kept.bullet.extra_bullet_suit);
		Assert.Single(first.vfx);
		// Ids count per kind across the whole skill from 1 in action order; hit and parried
		// elements share one counter.
		Assert.Equal(new[] { 1, 2 }, new[] { first.baseid, second.baseid });
		Assert.Equal(new[] { 1, 2 }, new[] { kept.bullet.baseid, two.bullet.baseid });
		Assert.Equal(new[] { 1, 2, 3 }, new[] { kept.emiters[0].baseid, two.emiters[0].baseid, two.emiters[1].baseid });
		Assert.Equal(new[] { 1, 2 }, new[] { kept.bullet.hit.elems[0].baseid, kept.bullet.parried.elems[0].baseid });
		// Min 1.5 = offset 1 + start radius 0.5; max 9 = offset 1 + end radius 2 + trail 5 +
		// sphere radius 1.
		Assert.Equal(1.5f, skill.min_attack_dis, 3);
		Assert.Equal(9f, skill.max_attack_dis, 3);
		ComponentEngine.SkillData record = new ComponentEngine.SkillData { fMinAttackRange = 0.5f };
		// Refresh copies both ranges over the record's own values, including the 0.5 it started
		// with.
		record.Refresh(new ComponentEngine.SkillData { fMinAttackRange = skill.min_attack_dis, fMaxAttackRange = skill.max_attack_dis });
		Assert.Equal(new[] { skill.min_attack_dis, skill.max_attack_dis }, new[] { record.fMinAttackRange, record.fMaxAttackRange });

		Skill handSet = new Skill();
		handSet.min_attack_dis = 1;
		handSet.max_attack_dis = 2;
		// Ranges set by hand survive CheckSkill, even with an extra emitter added.
		handSet.actions.Add(new Action(second));
		handSet.actions[0].bullet_suits[0].emiters.Add(CircularEmiter());
		Skill.CheckSkill(handSet);
		Assert.Equal(new[] { 1f, 2f }, new[] { handSet.min_attack_dis, handSet.max_attack_dis });

		// A random square's length runs forward: offset 1 + length 4 + trail 5 + radius 1.
		Skill square = new Skill();
		square.actions.Add(new Action());
		square.actions[0].bullet_suits.Add(LineSuit(1));
		Emiter emiter = square.actions[0].bullet_suits[0].emiters[0];
		emiter.shape = EmitShape.Square;
		emiter.mode = EmitMode.Random;
		emiter.width = 0;
		emiter.length = 4;
		Skill.CheckSkill(square);
		Assert.Equal(11f, square.max_attack_dis, 3);
	}

	static bool Hits(Collision collision, float x, float z)
	{
		// The attacher sits at the origin with default orientation, so forward is +z; the target
		// has radius 0.5 at (x, 0, z).
		Transform attacher = new GameObject().transform;
		CharacterController target = new GameObject().AddComponent<CharacterController>();
		target.radius = 0.5f;
		target.transform.position = new Vector3(x, 0, z);
		return Collision.Detect(attacher, collision, target);
	}

	[Fact]
	public void DetectEachShape()
	{
		Collision sphere = new Collision { collide_shape = CollisionShape.Sphere, radius = 1 };
		// 1.4 − 0.5 = 0.9 is inside radius 1; 1.6 − 0.5 = 1.1 is not.
		Assert.True(Hits(sphere, 1.4f, 0));
		Assert.False(Hits(sphere, 1.6f, 0));

		Collision square = new Collision { collide_shape = CollisionShape.Square, width = 2, length = 2 };
		// Both cases fit an extent of 1 each way plus the target's 0.5: 1.4 across hits, 1.6
		// forward misses.
		Assert.True(Hits(square, 1.4f, 0));
		Assert.False(Hits(square, 0, 1.6f));

		Collision ring = new Collision { collide_shape = CollisionShape.Circular, start_radius = 1, end_radius = 2 };
		// Ring 1 to 2: 0.4 + 0.5 = 0.9 falls short of the inner edge, 2.4 − 0.5 = 1.9 is within,
		// 2.6 − 0.5 = 2.1 is past.
		Assert.False(Hits(ring, 0, 0.4f));
		Assert.True(Hits(ring, 0, 2.4f));
		Assert.False(Hits(ring, 0, 2.6f));

		Collision fan = new Collision { collide_shape = CollisionShape.Fan, fan_angle = 30, start_radius = 0, end_radius = 3, radius = 3 };
		// Straight ahead and slightly aside hit; (2, 1), far off the forward axis, and (0, -2),
		// behind, miss.
		Assert.True(Hits(fan, 0, 2));
		Assert.True(Hits(fan, 1, 2));
		Assert.False(Hits(fan, 2, 1));
		Assert.False(Hits(fan, 0, -2));
	}

	[Fact]
	public void HitKeepsElemAndShiftKindsThroughJsonAndCopy()
	{
		Hit hit = new Hit();
		hit.elems.Add(new HurtElem { formula = "a.gong_ji*2" });
		hit.elems.Add(new StunElem { time = 3 });
		hit.elems.Add(new SlowDownElem { time = 2, rate_value = 300 });
		hit.elems.Add(new SpeedUpElem { time = 4, rate_value = 100 });
		hit.shifts.Add(new FixedShift { distance = new Vector3(1, 2, 3) });
		hit.shifts.Add(new GrabShift { time = 0.5f });

		// The round trip must keep each element's and shift's subclass and fields.
		Hit read = JsonUtility.FromJson<Hit>(JsonUtility.ToJson(hit));
		Assert.Equal("a.gong_ji*2", Assert.IsType<HurtElem>(read.elems[0]).formula);
		Assert.Equal(3f, Assert.IsType<StunElem>(read.elems[1]).time);
		Assert.Equal(new Vector3(1, 2, 3), Assert.IsType<FixedShift>(read.shifts[0]).distance);
		Assert.Equal(0.5f, Assert.IsType<GrabShift>(read.shifts[1]).time);

		// The copy makes new element and shift objects of the same subclasses with the same
		// values.
		Hit copy = new Hit(hit);
		Assert.IsType<HurtElem>(copy.elems[0]);
		Assert.NotSame(hit.elems[0], copy.elems[0]);
		SlowDownElem slow = Assert.IsType<SlowDownElem>(copy.elems[2]);
		SpeedUpElem fast = Assert.IsType<SpeedUpElem>(copy.elems[3]);
		Assert.Equal(new[] { 2f, 300, 4f, 100 }, new[] { slow.time, slow.rate_value, fast.time, fast.rate_value });
		Assert.Equal(new Vector3(1, 2, 3), Assert.IsType<FixedShift>(copy.shifts[0]).distance);
		Assert.NotSame(hit.shifts[1], copy.shifts[1]);
	}
}
