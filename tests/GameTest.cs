using System;
using System.IO;
using UnityEngine;

/// <summary>
/// A started game on a temporary data folder that holds the shipped layouts and the tables a test
/// writes.
/// </summary>
public class GameTest : IDisposable
{
	protected Control control;
	string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public GameTest()
	{
		Application.streamingAssetsPath = folder;
		Application.persistentDataPath = Path.Combine(folder, "save");
		Directory.CreateDirectory(Path.Combine(folder, "ui"));
		foreach (string layout in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "ui")))
			File.Copy(layout, Path.Combine(folder, "ui", Path.GetFileName(layout)));
		// The clock only moves on, so what an earlier test left open has run out.
		Time.time += 10;
		Time.deltaTime = 0.1f;
		// Loaded guides and popups outlive a game whose folder lacks their tables.
		new TableFile(0).Save("ti_yindao.dat");
		new TableFile(0).Save("ti_libao_tankuang.dat");
		DeviceInterface.isPaidForTest = false;
		PlayerManager.player = new Player();
		GetPropsTipsGUI.Instance.Close();
		Restart();
	}

	/// <summary>
	/// A new start of the game on the same folder, as after quitting.
	/// </summary>
	protected void Restart()
	{
		MyGuideManager.hadLoadAllGuideData = false;
		MyGiftTipManager.hadLoadAllData = false;
		if (Control.myGuideManager != null)
			Control.myGuideManager.FreeData();
		Control.Pause = 0;
		control = new GameObject().AddComponent<Control>();
		control.Start();
	}

	/// <summary>
	/// Frames as the engine runs them; a click goes to the first frame's GUI pass.
	/// </summary>
	protected void Frames(int count, Vector2? click = null)
	{
		for (int i = 0; i < count; i++)
		{
			Time.time += Time.deltaTime;
			control.Update();
			GUI.BeginPass(i == 0 ? click : null);
			control.OnGUI();
		}
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}
}
