/*
 * Declares BTNode as a type with no members of its own.
 */
namespace ComponentEngine
{
	public class BTNode
	{
	}
}
