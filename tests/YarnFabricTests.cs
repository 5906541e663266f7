/*
 * Drives YarnFabric, which holds actions and affairs over uint intervals, through attach, squeeze,
 * trim, finish and detach. It checks the state bits reported at chosen times. Attach calls hand
 * back displaced entries in the ref lists. The test reattaches them at the same time through
 * AttachSqueezedActions or AttachSqueezedAffairs, which empties the list, as the first such check
 * shows.
 */
using System.Collections.Generic;
using ComponentEngine;
using Xunit;

public class YarnFabricTests
{
	/// <summary>
	/// Affair bit expected while a shock is active, bit 2 = 4.
	/// </summary>
	const uint kShock = 1 << 2;

	[Fact]
	public void RespectsSqueezesTrimsFinishesAndDetaches()
	{
		YarnFabric yarn = new YarnFabric();
		List<KeyValuePair<Interval<uint>, YarnData>> squeezed = new List<KeyValuePair<Interval<uint>, YarnData>>();
		List<KeyValuePair<Interval<uint>, YarnData>> squeezedAffairs = new List<KeyValuePair<Interval<uint>, YarnData>>();

		ChatAction chat = new ChatAction();
		// A chat attaches and returns 1; a second chat overlapping it returns 0.
		Assert.Equal(1u, yarn.AttachAction(ref squeezed, 10, new Interval<uint>(10, 20), chat.metainfo, chat));
		ChatAction other = new ChatAction();
		Assert.Equal(0u, yarn.AttachAction(ref squeezed, 15, new Interval<uint>(15, 25), other.metainfo, other));

		// A travel squeezes the travel active at now; it comes back inactive up to now.
		TravelAction first = new TravelAction(null);
		yarn.AttachAction(ref squeezed, 10, new Interval<uint>(10, 40), first.metainfo, first);
		TravelAction second = new TravelAction(null);
		Assert.Equal(1u, yarn.AttachAction(ref squeezed, 20, new Interval<uint>(20, 50), second.metainfo, second));
		Assert.Single(squeezed);
		// Reattached at 20, the first travel no longer shows: only the chat bit at 15, only travel
		// at 30.
		yarn.AttachSqueezedActions(squeezed, 20);
		Assert.Empty(squeezed);
		Assert.Equal(ActionEnum.kActionChat, yarn.GetActionStateBits(15));
		Assert.Equal(ActionEnum.kActionTravel, yarn.GetActionStateBits(30));

		// A back-dated travel is trimmed to the start of the travel that squeezes it.
		TravelAction late = new TravelAction(null);
		// Returns 3 here; at 7 no action bit is set, so the trimmed travel does not cover 7.
		Assert.Equal(3u, yarn.AttachAction(ref squeezed, 25, new Interval<uint>(5, 30), late.metainfo, late));
		Assert.Equal(0u, yarn.GetActionStateBits(7));

		// An affair squeezes the move active at now.
		MoveAction move = new MoveAction(null, null);
		yarn.AttachAction(ref squeezed, 60, new Interval<uint>(60, 90), move.metainfo, move);
		ShockAffair shock = new ShockAffair();
		// The shock squeezes the move, which shows no bit at 75 once reattached.
		Assert.Equal(1u, yarn.AttachAffair(ref squeezedAffairs, ref squeezed, 70, new Interval<uint>(70, 80), shock.metainfo, 0, 3, shock));
		yarn.AttachSqueezedActions(squeezed, 70);
		Assert.Equal(0u, yarn.GetActionStateBits(75));
		Assert.Equal(kShock, yarn.GetAffairStateBits(75));

		// A squeeze group displaces the affair of that group.
		StunAffair stun = new StunAffair();
		// Same group arguments as the shock, so the stun displaces it.
		yarn.AttachAffair(ref squeezedAffairs, ref squeezed, 72, new Interval<uint>(72, 85), stun.metainfo, 0, 3, stun);
		Assert.Single(squeezedAffairs);
		yarn.AttachSqueezedAffairs(squeezedAffairs, 72);
		Assert.Equal(0u, yarn.GetAffairStateBits(75) & kShock);

		// Finishing works once; a second finish of the same affair returns false.
		Assert.True(yarn.FinishAffair(72, stun));
		Assert.False(yarn.FinishAffair(72, stun));
		Assert.Equal(0u, yarn.GetAffairStateBits(75));
		Assert.True(yarn.FinishAction(20, second));
		Assert.Equal(0u, yarn.GetActionStateBits(30));

		ChatAction instant = new ChatAction();
		yarn.AttachAction(ref squeezed, 100, new Interval<uint>(100, 100), instant.metainfo, instant);
		// Detach finds the action by the given time: 101 matches nothing, 100 removes the instant
		// chat.
		Assert.False(yarn.DetachAction(101));
		Assert.True(yarn.DetachAction(100));
		Assert.Equal(0u, yarn.GetActionStateBits(100));
	}
}
