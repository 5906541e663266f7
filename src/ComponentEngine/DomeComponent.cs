/*
 * Common base of AIComponent and CombatPartComponent; it declares no members.
 */
namespace ComponentEngine
{
	public class DomeComponent
	{
	}
}
