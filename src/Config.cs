/// <summary>
/// Shared constants plus two static settings that can change at run time.
/// </summary>
public static class Config
{
	public const int MONSTER_ID = 10000;
	public const int CHANNEL_DX = 1;
	public static int CHANNEL_ID = 0;
	public static bool EnableGuide = true;
}
