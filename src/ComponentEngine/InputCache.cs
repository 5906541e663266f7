/*
 * Declares the InputCache type, which has no members of its own.
 */
namespace ComponentEngine
{
	public class InputCache
	{
	}
}
