// Stand-in for the analytics SDK (Statistics): each call is recorded and written to standard error.
using System;
using System.Collections.Generic;

public static class Statistics
{
	public static List<string> calls = new List<string>();

	static void Record(string call)
	{
		calls.Add(call);
		Console.Error.WriteLine("statistics: " + call);
	}

	public static void OnEvent(string name, Dictionary<string, object> data)
	{
		List<string> parts = new List<string>();
		foreach (KeyValuePair<string, object> pair in data)
			parts.Add(pair.Key + "=" + pair.Value);
		Record(name + " " + string.Join(",", parts));
	}

	public static void OnMission(int type, string mission, string reason)
	{
		Record(type + " " + mission + " " + reason);
	}
}
