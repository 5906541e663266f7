/*
 * Keeps two timelines of uint-keyed intervals, one for affairs and one for actions, where each
 * entry holds YarnMeta bit masks, groups, a payload and an active flag. Attaching first runs the
 * respect tests. It then clips an interval that starts in the past against active entries that
 * squeeze it. After that it removes entries active at now that the newcomer squeezes and hands
 * them back through ref lists. Those lists can be passed to AttachSqueezedAffairs or
 * AttachSqueezedActions, which re-add the removed entries as inactive intervals ending at now.
 * Queries OR together the base_type bits of the active entries covering a time, and the Finish and
 * Squeeze calls retire one payload's entry.
 */
using System.Collections.Generic;
using System;

namespace ComponentEngine
{
	/// <summary>
	/// Entries are never merged: each attach adds one more interval, and inactive entries stay in
	/// the trees until a Detach call deletes them.
	/// </summary>
	public class YarnFabric
	{
		public YarnFabric()
		{
			affairs_	= new IntervalTree<uint,YarnData>();
			actions_ = new IntervalTree<uint,YarnData>();
		}
		/// <summary>
		/// Returns the OR of base_type over every active affair whose interval overlaps the single
		/// point when, or 0 if none does.
		/// </summary>
		public uint GetAffairStateBits(uint when)
		{
			return GetYarnStateBits(affairs_,when);
		}
		public uint GetActionStateBits(uint when)
		{
			return GetYarnStateBits(actions_,when);
		}
		/// <summary>
		/// Deletes by a point interval at low, so the match depends on how IntervalTree.Delete
		/// compares keys; the result is whatever Delete reports.
		/// </summary>
		public bool DetachAffair(uint low)
		{
			return DetachYarn(affairs_,low);
		}
		public bool DetachAction(uint low)
		{
			return DetachYarn(actions_,low);
		}
		/// <summary>
		/// Returns 0 without touching either tree when TestAffairRespects finds a blocker;
		/// otherwise status gains kAttachSqueeze if the interval was clipped. Removed entries are
		/// appended to the two ref lists, which are not cleared first.
		/// </summary>
		public uint AttachAffair(ref List<KeyValuePair<Interval<uint>,YarnData>> squeezed_affairs,ref List<KeyValuePair<Interval<uint>,YarnData>> squeezed_actions,uint now,Interval<uint> spec,YarnMeta meta,int respect_group,int squeeze_group,AffairBase affair)
		{
			if( TestAffairRespects(spec,meta,respect_group) ) return 0;
			bool squeezed = false;
			EYarnAttachStatus status = EYarnAttachStatus.kAttachSuccess;
			// Only a start in the past can be clipped. Each active affair up to spec.End whose
			// squeeze_affairs mask holds a bit of our base_type pulls the end back to its start,
			// but never below spec.Start. Example: spec 10..50 with a blocker at 30 ends at 30; a
			// blocker starting at 5 gives max(10,5)=10.
			if( spec.Start < now ) {
				uint spec_end = spec.End;
				Interval<uint> affair_query = new Interval<uint>(0,spec_end);
				IEnumerable<KeyValuePair<Interval<uint>,YarnData>> squeeze_affairs_enumerable = affairs_.GetIntervalsOverlappingWith(affair_query);
				if( squeeze_affairs_enumerable != null ) {
					foreach(KeyValuePair<Interval<uint>,YarnData> pair in squeeze_affairs_enumerable) {
						if( pair.Value.active && 
							((meta.base_type & pair.Value.meta.squeeze_affairs)!=0)
							) {
							squeezed = true;
							spec_end = Math.Max(spec.Start,Math.Min(pair.Key.Start,spec_end));
						}
					}
				}
				if( squeezed ) {
					status = status | EYarnAttachStatus.kAttachSqueeze;
					spec.End = spec_end;
				}
			}
			// Eviction happens only when the possibly clipped interval still reaches now.
			if( spec.End >= now ) {
				Interval<uint> query = new Interval<uint>(now,now);
				// Keys are collected and deleted after each loop so the tree is not changed while
				// its overlap enumeration is running.
				List<Interval<uint>> squeezed_keys = new List<Interval<uint>>();
				IEnumerable<KeyValuePair<Interval<uint>,YarnData>> squeeze_enumerable = affairs_.GetIntervalsOverlappingWith(query);
				if( squeeze_enumerable != null ) {
					foreach(KeyValuePair<Interval<uint>,YarnData> pair in squeeze_enumerable) {
						if( pair.Value.active ) {
							// An affair is evicted if its base_type is in our squeeze_affairs mask
							// or it shares our squeeze_group; a group of 0 or below never matches
							// by group.
							if(
								((meta.squeeze_affairs & pair.Value.meta.base_type)!=0)
								||
								(squeeze_group > 0 && squeeze_group == pair.Value.squeeze_group)
							) {
								squeezed_affairs.Add(pair);
								squeezed_keys.Add(pair.Key);
							}
						}
					}
					foreach(Interval<uint> key in squeezed_keys)
						affairs_.Delete(key);
					squeezed_keys.Clear();
				}
				// Actions are evicted only by the squeeze_actions mask; groups play no part here.
				squeeze_enumerable = actions_.GetIntervalsOverlappingWith(query);
				if( squeeze_enumerable != null ) {
					foreach(KeyValuePair<Interval<uint>,YarnData> pair in squeeze_enumerable) {
						if( pair.Value.active && (meta.squeeze_actions & pair.Value.meta.base_type)!=0  ) {
							squeezed_actions.Add(pair);
							squeezed_keys.Add(pair.Key);
						}
					}
					foreach(Interval<uint> key in squeezed_keys)
						actions_.Delete(key);
					squeezed_keys.Clear();
				}
			}
			// A clipped interval, or one that ends before now, is still stored but inactive, so it
			// adds no state bits and blocks nothing.
			if( !squeezed && spec.End >= now ) {
				affairs_.Add(spec.Start,spec.End,new YarnData(meta,respect_group,squeeze_group,affair));
			} else {
				affairs_.Add(spec.Start,spec.End,new YarnData(meta,respect_group,squeeze_group,affair,false));
			}
			return (uint)status;
		}

		/// <summary>
		/// Follows the same flow as AttachAffair, with three differences: both groups are stored as
		/// 0, the respect test covers both trees, and clipping also looks at actions. Only actions
		/// are evicted at now; an action never removes an affair.
		/// </summary>
		public uint AttachAction(ref List<KeyValuePair<Interval<uint>,YarnData>> squeezed_actions,uint now,Interval<uint> spec,YarnMeta meta,ActionBase action)
		{
			if(TestActionRespects(spec,meta)) return 0;
			bool squeezed = false;
			EYarnAttachStatus status = EYarnAttachStatus.kAttachSuccess;
			if( spec.Start < now ) {
				uint spec_end = spec.End;
				Interval<uint> affair_query = new Interval<uint>(0,spec_end);
				IEnumerable<KeyValuePair<Interval<uint>,YarnData>> squeeze_enumerable = affairs_.GetIntervalsOverlappingWith(affair_query);
				if( squeeze_enumerable != null ) {
					foreach(KeyValuePair<Interval<uint>,YarnData> pair in squeeze_enumerable) {
						if(	pair.Value.active && 
							((meta.base_type & pair.Value.meta.squeeze_affairs)!=0)
						) {
							squeezed = true;
							spec_end = Math.Max(spec.Start,Math.Min(pair.Key.Start,spec_end));
						}
					}
				}
				// Actions clip the newcomer through their squeeze_actions mask over the same
				// 0..spec.End range.
				squeeze_enumerable = actions_.GetIntervalsOverlappingWith(affair_query);
				if( squeeze_enumerable != null ) {
					foreach(KeyValuePair<Interval<uint>,YarnData> pair in squeeze_enumerable) {
						if(	pair.Value.active && 
							((meta.base_type & pair.Value.meta.squeeze_actions)!=0)
							) {
							squeezed = true;
							spec_end = Math.Max(spec.Start,Math.Min(pair.Key.Start,spec_end));
						}
					}
				}
				if( squeezed ) {
					status = status | EYarnAttachStatus.kAttachSqueeze;
					spec.End = spec_end;
				}
			}
			if( spec.End >= now ) {
				Interval<uint> query = new Interval<uint>(now,now);
				List<Interval<uint>> squeezed_keys = new List<Interval<uint>>();
				IEnumerable<KeyValuePair<Interval<uint>,YarnData>> squeeze_enumerable = actions_.GetIntervalsOverlappingWith(query);
				if( squeeze_enumerable != null ) {
					foreach(KeyValuePair<Interval<uint>,YarnData> pair in squeeze_enumerable) {
						if(	pair.Value.active && 
							((meta.squeeze_actions & pair.Value.meta.base_type)!=0)
						) {
							squeezed_actions.Add(pair);
							squeezed_keys.Add(pair.Key);
						}
					}
				}
				foreach(Interval<uint> key in squeezed_keys)
					actions_.Delete(key);
				squeezed_keys.Clear();
			}
			if( !squeezed && spec.End >= now ) {
				actions_.Add(spec.Start,spec.End,new YarnData(meta,0,0,action));
			} else {
				actions_.Add(spec.Start,spec.End,new YarnData(meta,0,0,action,false));

			}
			return (uint)status;
		}
		/// <summary>
		/// True when any active affair overlapping spec has a base_type bit in meta.respect_affairs
		/// or shares respect_group. Respect groups match only when below zero, the opposite sign
		/// from squeeze groups.
		/// </summary>
		public bool TestAffairRespects(Interval<uint> spec,YarnMeta meta,int respect_group)
		{
			Interval<uint> affair_query = new Interval<uint>(spec.Start,spec.End);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> respect_affairs_enumerable = affairs_.GetIntervalsOverlappingWith(affair_query);
			if(respect_affairs_enumerable!=null) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in respect_affairs_enumerable) {
					if( pair.Value.active &&
						(((meta.respect_affairs & pair.Value.meta.base_type)!=0)
					 || (respect_group < 0 && respect_group == pair.Value.respect_group)) )
							return true;
				}
				respect_affairs_enumerable = null;
			}
			return false;
		}
		/// <summary>
		/// Checks affairs against respect_actions' sibling mask respect_affairs, then actions
		/// against respect_actions; the first active hit returns true.
		/// </summary>
		public bool TestActionRespects(Interval<uint> spec,YarnMeta meta)
		{
			Interval<uint> affair_query = new Interval<uint>(spec.Start,spec.End);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> respect_affairs_enumerable = affairs_.GetIntervalsOverlappingWith(affair_query);
			if(respect_affairs_enumerable !=null) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in respect_affairs_enumerable) {
					if( pair.Value.active && ((meta.respect_affairs & pair.Value.meta.base_type)!=0) )
							return true;
				}
				respect_affairs_enumerable = null;
			}
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> respect_actions_enumerable = actions_.GetIntervalsOverlappingWith(affair_query);
			if(respect_actions_enumerable !=null) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in respect_actions_enumerable) {
					if( pair.Value.active && ((meta.respect_actions & pair.Value.meta.base_type)!=0) )
							return true;
				}
				respect_actions_enumerable = null;
			}
			return false;
		}
		/// <summary>
		/// Re-adds each removed entry from its old start to now, marked inactive, then empties the
		/// list so a second call adds nothing. The same YarnData object is reused, so any other
		/// holder of it also sees active become false.
		/// </summary>
		public void AttachSqueezedAffairs(List<KeyValuePair<Interval<uint>,YarnData>> squeezed_affairs,uint now)
		{
			if( squeezed_affairs == null ) return;
			foreach( KeyValuePair<Interval<uint>,YarnData> pair in squeezed_affairs ) {
				pair.Value.active = false;
				affairs_.Add(pair.Key.Start,now,pair.Value);
			}
			squeezed_affairs.Clear();
		}
		public void AttachSqueezedActions(List<KeyValuePair<Interval<uint>,YarnData>> squeezed_actions,uint now)
		{ 
			if( squeezed_actions == null ) return;
			foreach( KeyValuePair<Interval<uint>,YarnData> pair in squeezed_actions ) {
				pair.Value.active = false;
				actions_.Add(pair.Key.Start,now,pair.Value);
			}
			squeezed_actions.Clear();
		}
		/// <summary>
		/// Searches entries overlapping low..uint.MaxValue for the one whose userdata is this
		/// affair by reference, and the first match decides the result. An active match is replaced
		/// by an inactive copy from low to the earlier of its end and now; for example, end 80 with
		/// now 60 gives low..60. An inactive match returns false.
		/// </summary>
		public bool SqueezeAffair(uint low,uint now, AffairBase affair)
		{
			Interval<uint> query = new Interval<uint>(low,uint.MaxValue);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> affairs_enumerable = affairs_.GetIntervalsOverlappingWith(query);
			if( affairs_enumerable != null ) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in affairs_enumerable) {
					if( pair.Value.userdata == affair ) {
						if(pair.Value.active) {
							affairs_.Delete(pair.Key);
							affairs_.Add(low,Math.Min(pair.Key.End,now),new YarnData(
								pair.Value.meta,pair.Value.respect_group,pair.Value.squeeze_group,
								affair,false));
							return true;
						} else 
							return false;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Action counterpart of SqueezeAffair, with the same search, replacement and first-match
		/// rule on actions_.
		/// </summary>
		public bool SqueezeAction(uint low,uint now, ActionBase action)
		{
			Interval<uint> query = new Interval<uint>(low,uint.MaxValue);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> enumerable = actions_.GetIntervalsOverlappingWith(query);
			if( enumerable != null ) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in enumerable) {
					if( pair.Value.userdata == action ) {
						if(pair.Value.active) {
							actions_.Delete(pair.Key);
							actions_.Add(low,Math.Min(pair.Key.End,now),new YarnData(pair.Value.meta,pair.Value.respect_group,pair.Value.squeeze_group,action,false));
							return true;
						} else 
							return false;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Unlike SqueezeAffair, only clears active in place, so the stored interval keeps its full
		/// length. Returns false if the first matching entry was already inactive or if nothing
		/// matched.
		/// </summary>
		public bool FinishAffair(uint low, AffairBase affair)
		{
			Interval<uint> query = new Interval<uint>(low,uint.MaxValue);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> enumerable = affairs_.GetIntervalsOverlappingWith(query);
			if( enumerable != null ) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in enumerable) {
					if( pair.Value.userdata == affair ) {
						if(pair.Value.active) {
							pair.Value.active = false;
							return true;
						} else 
							return false;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Action counterpart of FinishAffair on actions_.
		/// </summary>
		public bool FinishAction(uint low, ActionBase action)
		{
			Interval<uint> query = new Interval<uint>(low,uint.MaxValue);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> enumerable = actions_.GetIntervalsOverlappingWith(query);
			if( enumerable != null ) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in enumerable) {
					if( pair.Value.userdata == action ) {
						if(pair.Value.active) {
							pair.Value.active = false;
							return true;
						} else 
							return false;
					}
				}
			}
			return false;

		}
		/// <summary>
		/// Shared by both state queries; inactive entries are skipped, so squeezed or finished
		/// entries drop out of the state.
		/// </summary>
		private uint GetYarnStateBits(IntervalTree<uint,YarnData> affairs, uint when)
		{
			uint state_bits = 0;
			Interval<uint> query = new Interval<uint>(when,when);
			IEnumerable<KeyValuePair<Interval<uint>,YarnData>> affairs_enumerable = affairs.GetIntervalsOverlappingWith(query);
			if( affairs_enumerable!=null ) {
				foreach(KeyValuePair<Interval<uint>,YarnData> pair in affairs_enumerable) {
					if( pair.Value.active )
						state_bits|=pair.Value.meta.base_type;
				}
			}
			return state_bits;
		}
		/// <summary>
		/// Shared by both Detach calls.
		/// </summary>
		private bool DetachYarn(IntervalTree<uint,YarnData> affairs, uint low)
		{
			Interval<uint> query = new Interval<uint>(low,low);
			return affairs.Delete(query);
		}
		public IntervalTree<uint,YarnData> affairs_;
		public IntervalTree<uint,YarnData> actions_;
	}
	/// <summary>
	/// Stores the payload for each interval; active gates every state, respect and squeeze test in
	/// YarnFabric.
	/// </summary>
	public class YarnData 
	{
		public YarnData(YarnMeta meta, int respect_group,int squeeze_group,object data,bool active = true)
		{
			this.respect_group = respect_group;
			this.squeeze_group = squeeze_group;
			this.meta = meta;
			this.active = active;
			userdata = data;
		}
		/// <summary>
		/// Leaves both groups at 0 and userdata null, so such an entry never matches by group or by
		/// payload.
		/// </summary>
		public YarnData(YarnMeta meta,bool active = true)
		{
			this.meta = meta;
			this.active = active;
		}
		public YarnMeta meta;
		public bool active;
		public int respect_group;
		public int squeeze_group;
		public object userdata;
	}
}
