/// <summary>
/// What a guide step reports: nothing, finished, or exited.
/// </summary>
public enum GuideEvent
{
	ENone = 0,
	EFinish = 1,
	EExit = 2,
}
