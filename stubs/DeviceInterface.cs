// Stand-in for the phone platform's SDK (DeviceInterface): the sale popup is recorded, and the
// billing service answers unpaid. Only a test's own call sets isPaidForTest.
using System.Collections.Generic;

public static class DeviceInterface
{
	public static List<string> saleIds = new List<string>();
	public static bool isPaidForTest = false;

	public static void PopupSale(string id)
	{
		saleIds.Add(id);
	}

	public static bool Pay(string id, int price)
	{
		return isPaidForTest;
	}
}
