// The host runner: plays the engine's part for Control. Argument 1 is the data folder, argument 2
// the save folder (default: save/ inside the data folder). Standard input holds the commands:
//   frames N    runs N frames of 1/30 s (Update, then OnGUI)
//   click X Y   runs one frame whose GUI pass gets a click at that screen point
//   screen      prints the draws of the last GUI pass, one a line
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	static Control control;

	static void Run(System.Action step)
	{
		try
		{
			step();
		}
		catch (Exception e)
		{
			Debug.LogError(e);
		}
	}

	static void Frame(Vector2? click)
	{
		Time.time += Time.deltaTime;
		Run(control.Update);
		GUI.BeginPass(click);
		Run(control.OnGUI);
	}

	public static int Main(string[] args)
	{
		Application.streamingAssetsPath = args.Length > 0 ? args[0] : "data";
		Application.persistentDataPath = args.Length > 1 ? args[1] : Path.Combine(Application.streamingAssetsPath, "save");
		Time.deltaTime = 1f / 30f;

		control = new GameObject("Control").AddComponent<Control>();
		Run(control.Start);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 2 && parts[0] == "frames")
			{
				for (int i = int.Parse(parts[1]); i > 0; i--)
					Frame(null);
			}
			else if (parts.Length == 3 && parts[0] == "click")
			{
				Frame(new Vector2(float.Parse(parts[1]), float.Parse(parts[2])));
			}
			else if (parts.Length == 1 && parts[0] == "screen")
			{
				foreach (GUIDraw draw in GUI.draws)
					Console.WriteLine(draw);
			}
		}
		Run(control.OnApplicationQuit);
		return 0;
	}
}
