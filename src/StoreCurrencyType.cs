/// <summary>
/// How a pack is paid: Rmb is real money, other values below 10 are claims, and 10 and up are the
/// ids of the windows where the pack is got.
/// </summary>
public enum StoreCurrencyType : byte
{
	Rmb = 0,
}
