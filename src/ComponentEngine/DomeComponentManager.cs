/*
 * Common base of DomeSceneCore and DomeUnitCore; it declares no members.
 */
namespace ComponentEngine
{
	public class DomeComponentManager
	{
	}
}
