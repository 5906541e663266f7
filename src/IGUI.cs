using UnityEngine;

/// <summary>
/// A window that GUIManager opens, runs, draws and closes.
/// </summary>
public interface IGUI
{
	void SetGUIResourceList();
	void Init();
	void Open();
	void Close();
	void Action();
	void Draw();
	int CurrentClickButton();
	void DrawHintBox(Rect targetposition, bool showme, HintType type);
	GuiData GetGUIData();
	void GUIEvent(int eventType);
	void SetFoucs(bool ok);
}
