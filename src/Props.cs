/*
 * A prop stack reads its template data through a static table that is loaded from a binary file.
 * LoadAllPropsFromDat fills the table keyed by template id. The name, icon, quality and model
 * properties look up the template for this stack's id and fall back to the stack's own empty
 * fields when that id is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A stack of one prop. Name, icon, quality and model come from the props table (ti_daoju.dat) by
/// template id.
/// </summary>
public class Props
{
	private static Dictionary<int, Props> allProps = new Dictionary<int, Props>();

	public int iTempleteId;
	public int iCurrStack;
	public Texture2D icon;

	private string strTemplateName = string.Empty;
	private string strTemplateIcon = string.Empty;
	private byte iTemplateQuality;
	private string strTemplateModel = string.Empty;

	private Props Template
	{
		get
		{
			Props template;
			// Templates are Props too, so a template's own id finds itself in the table.
			return allProps.TryGetValue(iTempleteId, out template) ? template : this;
		}
	}

	public string strName
	{
		get { return Template.strTemplateName; }
	}

	public string strIcon
	{
		get { return Template.strTemplateIcon; }
	}

	public byte iQuality
	{
		get { return Template.iTemplateQuality; }
	}

	public string strModel
	{
		get { return Template.strTemplateModel; }
	}

	public static void LoadAllPropsFromDat()
	{
		allProps.Clear();
		FileIO io = new FileIO("ti_daoju.dat", true);
		if (io.CheckFile())
		{
			try
			{
				// The count is stored as 16 bits; each record holds an Int32 id, then the name and
				// icon strings, a quality byte and the model string.
				Int32 count = io.GetShort();
				for (int i = 0; i < count; i++)
				{
					Props template = new Props();
					template.iTempleteId = io.GetInt();
					template.strTemplateName = io.GetString();
					template.strTemplateIcon = io.GetString();
					template.iTemplateQuality = io.GetByte();
					template.strTemplateModel = io.GetString();
					// A repeated id overwrites the earlier record.
					allProps[template.iTempleteId] = template;
				}
			}
			catch (Exception e)
			{
				// A read failure keeps the records loaded before it and only logs the error.
				Debuger.Log(e.ToString());
			}
		}
		io.Close();
	}
}
