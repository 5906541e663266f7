/*
 * Declares the DomeMessageFrameBase type, which has no members of its own.
 */
namespace ComponentEngine
{
	public class DomeMessageFrameBase
	{
	}
}
