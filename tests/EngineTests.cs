/*
 * Tests of unit actions, shifts, elements and operands on a scene that each test builds anew and
 * steps by hand. Attach repeats the frame loop's order for a new action, and Step advances
 * Time.time and the scene together by 0.1 s per frame. Assert.Equal on positions goes through the
 * stub Vector3.Equals, which allows tiny float drift. Parallel runs are turned off because the
 * tests share statics such as Time.time and the manager instances.
 */
using System.Collections.Generic;
using ComponentEngine;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
	DomeSceneCore scene = new DomeSceneCore(0, 1);
	List<KeyValuePair<Interval<uint>, YarnData>> squeezed = new List<KeyValuePair<Interval<uint>, YarnData>>();

	/// <summary>
	/// Each unit carries a character controller and an AIComponent; the travel tests read the AI's
	/// move flags.
	/// </summary>
	static DomeUnitCore NewUnit(int id)
	{
		GameObject go = new GameObject();
		go.AddComponent<CharacterController>();
		DomeUnitCore unit = new DomeUnitCore(id, go);
		unit.AI = new AIComponent();
		return unit;
	}

	// As the frame loop does: attach at the current frame, squeeze what it displaces, start it.
	void Attach(DomeUnitCore unit, ActionBase action)
	{
		// The interval runs a thousand frames past the begin frame, more than any test steps. A
		// zero status fails the test before Start runs.
		uint now = scene.iFrameno;
		action.iBeginFrameno = now;
		uint status = unit.Yarn.AttachAction(ref squeezed, now, new Interval<uint>(now, now + 1000), action.metainfo, action);
		foreach (KeyValuePair<Interval<uint>, YarnData> pair in squeezed)
			((ActionBase)pair.Value.userdata).Squeeze(scene, now, false);
		unit.Yarn.AttachSqueezedActions(squeezed, now);
		Assert.NotEqual(0u, status);
		action.Start(scene, now);
	}

	void Step(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Time.time += 0.1f;
			scene.Update(0.1f);
		}
	}

	[Fact]
	public void ActionsLiveOnTheirUnitThroughTheScene()
	{
		scene.LocalPlayerId = 1;
		DomeUnitCore unit = NewUnit(1);

		// At speed 5, a step of 0.1 s covers 0.5. Two steps reach (1, 0, 0), and the goal 2 away
		// is reached on the fourth step, after which no action bits remain.
		MoveAction move = new MoveAction(unit, new FrameMoveSync { goalPos = new Vector3(2, 0, 0), fSpeed = 5 });
		Attach(unit, move);
		Step(2);
		Assert.Equal(new Vector3(1, 0, 0), unit.Position.CurrPosition);
		Assert.Equal(ActionEnum.kActionMove, unit.Yarn.GetActionStateBits(scene.iFrameno));
		Step(3);
		Assert.Equal(new Vector3(2, 0, 0), unit.Position.CurrPosition);
		Assert.Equal(4u, move.iEndFrameno);
		Assert.Equal(0u, unit.Yarn.GetActionStateBits(scene.iFrameno));

		// Two steps toward (2, 0, 10) reach (2, 0, 1). The second travel displaces the first,
		// which sets hadFinishMove but not isMoveReached. The way back is about 2.24 long, so five
		// of the ten steps cover it.
		Attach(unit, new TravelAction(unit, new FrameTravelSync { goalPos = new Vector3(2, 0, 10), fSpeed = 5 }));
		Step(2);
		Attach(unit, new TravelAction(unit, new FrameTravelSync { goalPos = new Vector3(0, 0, 0), fSpeed = 5 }));
		Assert.Equal(new Vector3(2, 0, 1), unit.Position.CurrPosition);
		Assert.True(unit.AI.hadFinishMove);
		Assert.False(unit.AI.isMoveReached);
		Step(10);
		Assert.Equal(Vector3.zero, unit.Position.CurrPosition);
		Assert.True(unit.AI.isMoveReached);

		// Unit 1 is the local player, so skill 1001 is reported. The queued attack and attack
		// number 7 let the test see the shock's squeeze below clear them.
		unit.AttackQueue.Enqueue(new AttackData());
		Attach(unit, new CombatAction(unit, new AttackData { iAttackNumber = 7, iSkillId = 1001 }));
		Assert.Equal(ActorStatus.PlayAction, unit.Action.actorStatus);
		Assert.Contains(new KeyValuePair<DomeUnitCore, int>(unit, 7), BulletManager.Instance.running);
		Assert.Contains(new KeyValuePair<DomeUnitCore, int>(unit, 7), VisualManager.Instance.running);
		Assert.Equal(EConditionType.EUseSkill, scene.conditions[0].Key);
		Assert.Equal(1001.0, scene.conditions[0].Value[0]);
		ShockAffair shock = new ShockAffair();
		List<KeyValuePair<Interval<uint>, YarnData>> affairs = new List<KeyValuePair<Interval<uint>, YarnData>>();
		unit.Yarn.AttachAffair(ref affairs, ref squeezed, scene.iFrameno, new Interval<uint>(scene.iFrameno, scene.iFrameno + 5), shock.metainfo, 0, 0, shock);
		foreach (KeyValuePair<Interval<uint>, YarnData> pair in squeezed)
			((ActionBase)pair.Value.userdata).Squeeze(scene, scene.iFrameno, false);
		Assert.Empty(unit.AttackQueue);
		Assert.DoesNotContain(new KeyValuePair<DomeUnitCore, int>(unit, 7), BulletManager.Instance.running);
		Assert.DoesNotContain(new KeyValuePair<DomeUnitCore, int>(unit, 7), VisualManager.Instance.running);
	}

	[Fact]
	public void ForcedFinishPutsTheUnitOnItsGoalAndUnforcedDoesNot()
	{
		DomeUnitCore unit = NewUnit(2);
		MoveAction move = new MoveAction(unit, new FrameMoveSync { goalPos = new Vector3(0, 0, 8), fSpeed = 5 });
		Attach(unit, move);
		Step(1);
		unit.FinishAction(move);
		Assert.Equal(new Vector3(0, 0, 8), unit.Position.CurrPosition);

		TravelAction travel = new TravelAction(unit, new FrameTravelSync { goalPos = new Vector3(0, 0, 0), fSpeed = 5 });
		Attach(unit, travel);
		Step(1);
		// Taken out of the move manager, the unit stays at z = 7.5, one 0.5 step back from 8, when
		// its travel finishes.
		scene.moveManager.RemoveUnit(unit.iRealId);
		unit.FinishAction(travel);
		Assert.Equal(new Vector3(0, 0, 7.5f), unit.Position.CurrPosition);
		Assert.False(unit.AI.isMoveReached);
	}

	[Fact]
	public void OnlyTheLocalPlayersSkillIsReported()
	{
		scene.LocalPlayerId = 1;
		// Unit 3 is not the local player 1, so nothing is reported, yet the action still plays.
		DomeUnitCore other = NewUnit(3);
		Attach(other, new AgileCombatAction(other, new AttackData { iSkillId = 5 }));
		Assert.Empty(scene.conditions);
		Assert.Equal(ActorStatus.PlayAction, other.Action.actorStatus);
	}

	[Fact]
	public void RecordThenReplayShiftBringsTheUnitBackAndFiresItsEndOnce()
	{
		DomeUnitCore unit = NewUnit(4);
		unit.Position.CurrPosition = new Vector3(1, 0, 1);
		int iFired = 0;
		// The shift moves by (0, 1, 4) over 0.5 s. Midway the unit is above y = 0.5, and once done
		// it rests at (1, 0, 5), back at y = 0.
		ShiftImplement record = new RecordPositionShift { distance = new Vector3(0, 1, 4), time = 0.5f }.CreateImplemention(unit, null);
		record.end_delegate = u => iFired++;
		record.start();
		for (int i = 0; i < 3; i++)
		{
			Time.time += 0.1f;
			Assert.False(record.doUpdate(0.1f));
		}
		Assert.True(unit.Position.CurrPosition.y > 0.5f);
		for (int i = 0; i < 5; i++)
		{
			Time.time += 0.1f;
			record.doUpdate(0.1f);
		}
		Assert.True(record.isDone);
		Assert.Equal(1, iFired);
		Assert.Equal(new Vector3(1, 0, 5), unit.Position.CurrPosition);

		ShiftImplement replay = new ReplayPositionShift { time = 0.5f }.CreateImplemention(unit, null);
		replay.start();
		for (int i = 0; i < 6; i++)
		{
			Time.time += 0.1f;
			replay.doUpdate(0.1f);
		}
		Assert.True(replay.isDone);
		Assert.Equal(new Vector3(1, 0, 1), unit.Position.CurrPosition);
		Assert.Empty(unit.Action.shift_stacked_positions);
	}

	[Fact]
	public void ElementsBindWhatTheyAreCreatedWith()
	{
		DomeUnitCore attacker = NewUnit(5);
		DomeUnitCore target = NewUnit(6);
		HurtElem hurt = new HurtElem();
		// The first argument becomes the begin frame, as stun's 9 shows; SlowDownElem yields a
		// SpeedElemImplement.
		ElemImplement hurtWork = hurt.CreateImplemention(3, attacker, target, null, null);
		Assert.IsType<HurtElemImplement>(hurtWork);
		Assert.Same(hurt, hurtWork.elem);
		Assert.Same(target, hurtWork.target);
		Assert.Same(attacker, hurtWork.attacker);
		ElemImplement stun = new StunElem().CreateImplemention(9, attacker, target, null, null);
		Assert.IsType<StunElemImplement>(stun);
		Assert.Same(target, stun.target);
		Assert.Equal(9u, stun.iBeginFrameno);
		Assert.IsType<SpeedElemImplement>(new SlowDownElem().CreateImplemention(9, attacker, target, null, null));
		Assert.Same(target, new ShieldElem().CreateImplemention(9, attacker, target, null, null).target);
	}

	[Fact]
	public void AdjustOperandReadsAttackerTargetAndSkill()
	{
		DomeUnitCore attacker = NewUnit(7);
		DomeUnitCore target = NewUnit(8);
		attacker.CombatPart.iAttack = 50;
		target.CombatPart.iDefense = 20;
		attacker.CombatPart.fAttackRecEnergy = 1;
		attacker.CombatPart.fBaseAttackRecEnergy = 2;
		attacker.CombatPart.fHarmAddRate = 3;
		attacker.CombatPart.fBaseHarmAddRate = 4;
		target.CombatPart.fHarmRedRate = 5;
		target.CombatPart.fBaseHarmRedRate = 6;
		SkillHelper skill = new SkillHelper { skill_level = 3 };

		// The expected values show that the jichu names read the base fields 2, 4 and 6 rather
		// than 1, 3 and 5, and that an unknown name gives the string "0". Boxed values compare by
		// type too, so 50 must stay an int.
		string[] names = { "a.gong_ji", "t.fang_yu", "s.level", "a.jichu_gongji_juneng", "a.jichu_shanghai_jiacheng", "t.jichu_shanghai_jianmian", "a.unknown" };
		object[] values = { 50, 20, 3, 2f, 4f, 6f, "0" };
		for (int i = 0; i < names.Length; i++)
		{
			Operand operand = new Operand(names[i], names[i]);
			operand.AdjustOperand(attacker, target, skill, null);
			Assert.Equal(values[i], operand.Value);
		}
	}
}
