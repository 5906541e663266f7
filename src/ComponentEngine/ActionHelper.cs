/*
 * Declares callbacks for playing an action on a target and for its end, plus a holder for an
 * action index.
 */
using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// play action delegate
	/// </summary>
	public delegate void PlayActionDelegate (ActionHelper action_helper, DomeUnitCore curr_target);

	public delegate void PlayActionEndDelegate (ActionHelper action_helper, ActionHelper next_action);
}

namespace ComponentEngine
{
	public class ActionHelper
	{
		public int action_index;
	}
}
