/// <summary>
/// PlayerPrefs keys of the saved state.
/// </summary>
public static class RecordId
{
	public const string GUIDE_STATE = "guide_state";
	public const string GIFT_TIP_STATE = "gift_tip_state";
	public const string QUIT_DATE = "quit_date";
}
