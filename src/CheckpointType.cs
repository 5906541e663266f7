/// <summary>
/// Checkpoint kinds; EBoss, with the value 1, is the only member.
/// </summary>
public enum CheckpointType
{
	EBoss = 1,
}
