using System.Collections.Generic;

/// <summary>
/// Keeps the visual and skill ids to preload.
/// </summary>
public class SkillManager
{
	public List<int> visualIds = new List<int>();
	public List<int> skillVisualIds = new List<int>();

	public void LoadVisual(int id)
	{
		visualIds.Add(id);
	}

	public void LoadSkillVisual(int skillId)
	{
		skillVisualIds.Add(skillId);
	}
}
