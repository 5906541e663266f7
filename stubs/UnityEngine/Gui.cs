// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI and friends). Nothing is
// rendered: every draw of the current GUI pass is recorded with its rect on the screen, so the
// host and tests can read what the game shows, and the host can give one click for the next pass.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public static GUIStyle none = new GUIStyle();
	}

	public class Event
	{
		public static Event current = new Event();
		public Vector2 mousePosition = new Vector2(-1, -1);
	}

	public class GUIDraw
	{
		public string kind;
		public Rect rect;
		public string text;

		public override string ToString()
		{
			return string.Format("{0} {1} {2}", kind, rect, text);
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<GUIDraw> draws = new List<GUIDraw>();
		public static bool enabled = true;
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		static bool isClickPending;

		// Called by the host before each GUI pass; a click, when given, goes to this pass.
		public static void BeginPass(Vector2? click = null)
		{
			draws.Clear();
			groups.Clear();
			offset = new Vector2(0, 0);
			matrix = Matrix4x4.identity;
			isClickPending = click.HasValue;
			if (click.HasValue)
				Event.current.mousePosition = click.Value;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		static Rect Record(string kind, Rect position, string text)
		{
			Rect screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			draws.Add(new GUIDraw { kind = kind, rect = screen, text = text ?? string.Empty });
			return screen;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Record("texture", position, image ? image.name : string.Empty);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", position, text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect screen = Record("button", position, text);
			if (enabled && isClickPending && screen.Contains(Event.current.mousePosition))
			{
				isClickPending = false;
				return true;
			}
			return false;
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Matrix4x4 m = GUI.matrix;
			m.m03 = scale.x * m.m03 + pivot.x * (1 - scale.x);
			m.m13 = scale.y * m.m13 + pivot.y * (1 - scale.y);
			m.m00 *= scale.x;
			m.m11 *= scale.y;
			GUI.matrix = m;
		}
	}
}
