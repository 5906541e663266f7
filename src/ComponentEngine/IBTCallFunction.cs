/*
 * Declares a hook called with an AIComponent and BTNode that returns a bool.
 */
using UnityEngine;

namespace ComponentEngine
{
	public interface IBTCallFunction
	{
		bool CallFunction(AIComponent obj, BTNode node);
	}
	
}
