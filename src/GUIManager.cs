/*
 * Keeps the open windows in a list with the topmost last, and drives them each frame. Draw enables
 * GUI input only for the focused window, and both opening and closing move focus to the last
 * window.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The open windows, topmost last. Only the top window has focus.
/// </summary>
public class GUIManager
{
	public List<GUIResource> guiResources = new List<GUIResource>();
	public int currentGUIEventType;
	public List<IGUI> openGUIs = new List<IGUI>();

	public void OpenGUI(IGUI gui)
	{
		gui.Init();
		gui.SetGUIResourceList();
		gui.Open();
		openGUIs.Add(gui);
		SetFocus();
	}

	/// <summary>
	/// Opens the windows that this fragment has; other ids open nothing.
	/// </summary>
	public void OpenGUIById(int id, object param, string origin)
	{
		switch (id)
		{
		case GUIDef.GUI_GiftGUI:
			OpenGUI(new GiftGUI(origin));
			break;
		case GUIDef.GUI_LimitGiftGUI:
			OpenGUI(new LimitGiftGUI());
			break;
		}
	}

	public void CloseGUI(int id)
	{
		// FindLast closes the newest window with this id when several are open.
		IGUI gui = openGUIs.FindLast(open => open.GetGUIData().id == id);
		if (gui == null)
			return;
		openGUIs.Remove(gui);
		gui.Close();
		// Removes the layouts whose images have been freed, such as those a closed window
		// released.
		guiResources.RemoveAll(res => res.images == null);
		SetFocus();
		Control.myGuideManager.CheckUiClose(id);
	}

	private void SetFocus()
	{
		for (int i = 0; i < openGUIs.Count; i++)
		{
			openGUIs[i].SetFoucs(i == openGUIs.Count - 1);
		}
	}

	public void Action()
	{
		// The loop runs over a copy, so a window may open or close windows while it runs.
		foreach (IGUI gui in openGUIs.ToArray())
		{
			gui.Action();
		}
	}

	public void Draw()
	{
		foreach (IGUI gui in openGUIs.ToArray())
		{
			GUI.enabled = gui.GetGUIData().isFocus;
			gui.Draw();
		}
		GUI.enabled = true;
	}

	public void PropModify()
	{
		foreach (IGUI gui in openGUIs.ToArray())
		{
			if (gui is IPropModify)
				((IPropModify)gui).PropModifyEvent();
		}
	}
}
