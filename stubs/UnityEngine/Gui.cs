// Stand-in for the Unity engine's immediate-mode GUI: nothing is rendered; what a pass draws is
// recorded for the start to print, and clicks and typing come from the start's commands.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;

		// A style named in a call is looked up in the current skin.
		public static implicit operator GUIStyle(string name)
		{
			GUISkin skin = GUI.skin ?? new GUISkin();
			GUIStyle style = name == "label" ? skin.label : skin.customStyles.FirstOrDefault(s => s.name == name);
			if (style == null)
				Engine.Log("error: no style " + name);
			return style;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		// What the last pass drew, one line an element.
		public static List<string> drawn = new List<string>();
		// Set by the start: the button to press in the next pass (its text or texture name and
		// which of that name), and what was typed into the next text field.
		public static string click;
		public static int clickNumber = 1;
		public static string typed;
		public static bool clicked;
		static List<string> pass = new List<string>();
		static int seen;

		internal static void Begin()
		{
			pass = new List<string>();
			seen = 0;
		}

		internal static void End()
		{
			drawn = pass;
			click = null;
			typed = null;
		}

		static void Draw(string kind, string content)
		{
			pass.Add(kind + " " + content?.Replace("\n\n", " | ").Replace("\n", " | ") + (color.a < 1 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, " (alpha {0:0.##})", System.Math.Max(color.a, 0)) : ""));
		}

		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			Draw("label", text);
		}

		public static void Label(Rect position, Texture image, GUIStyle style = null)
		{
			Draw("label", image?.name);
		}

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Draw("button", text);
			if (text != click || ++seen != clickNumber)
				return false;
			clicked = true;
			return true;
		}

		public static bool Button(Rect position, Texture image, GUIStyle style = null)
		{
			return Button(position, image?.name, style);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null)
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			Draw("field", text);
			return text;
		}
	}
}
