/*
 * Lists behavior tree node kinds, numbered contiguously from Root 0 to Action 12.
 */
namespace ComponentEngine
{
	public enum EBehaviorNodeType
	{
		Root = 0,
		Select = 1,
		SelectRandom = 2,
		SelectWeight = 3,
		Sequence = 4,
		SequenceRandom = 5,
		Parallel = 6,
		ParallelAllTrue = 7,
		ParallelWeight = 8,
		Decorate = 9,
		Cooldown = 10,
		Condition = 11,
		Action = 12,
	}
}
