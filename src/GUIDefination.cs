/// <summary>
/// Enums for a window's hint kind and its close or button clicks.
/// </summary>
public enum HintType
{
	ENone = 0,
}

public enum ClickEvent
{
	ClickEvent_Close = 0,
	ClickEvent_Click1 = 1,
	ClickEvent_Click2 = 2,
	ClickEvent_Click3 = 3,
	ClickEvent_Click4 = 4,
}
