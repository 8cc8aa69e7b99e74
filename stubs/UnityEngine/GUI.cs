// Stands in for the Unity engine's immediate-mode GUI, which can't be had here. There is no
// renderer: each control drawn in an OnGUI pass becomes one readable line in GUI.lines, and a
// click that the host names by a control's text is delivered to that control in its pass.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Rect {
		readonly float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	public struct Vector2 {
		public static readonly Vector2 zero = new Vector2();
	}

	public struct Color {
		public float r, g, b, a;
	}

	/// <summary>
	/// The scripts name styles by string. The engine looks the name up in GUI.skin; here the style
	/// is only its name, which the drawn line shows.
	/// </summary>
	public class GUIStyle {
		public string name;

		public static implicit operator GUIStyle(string name) {
			return new GUIStyle { name = name };
		}
	}

	public class GUISkin {
	}

	public class GUILayoutOption {
		internal float width;
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color;

		/// <summary>Host side: the lines drawn in the current pass.</summary>
		public static readonly List<string> lines = new List<string>();
		static string click;

		/// <summary>
		/// Host side: starts an OnGUI pass as the engine does, with GUI.color white and opaque and no
		/// lines drawn yet. clicked is the text of the control that is clicked in it, or null.
		/// </summary>
		public static void BeginPass(string clicked) {
			color = new Color { r = 1, g = 1, b = 1, a = 1 };
			lines.Clear();
			click = clicked;
		}

		internal static void Draw(string line) {
			if (color.a < 1) line += " alpha=" + color.a.ToString("0.00", CultureInfo.InvariantCulture);
			lines.Add(line.Replace("\n", "\\n"));
		}

		internal static string Describe(string text, GUIStyle style) {
			return "\"" + text + "\"" + (style == null ? "" : " style=" + style.name);
		}

		public static void BeginGroup(Rect position) {
			Draw("GUI.BeginGroup " + position);
		}

		public static void EndGroup() {
		}

		public static int Toolbar(Rect position, int selected, string[] texts) {
			int clicked = Array.IndexOf(texts, click);
			if (clicked >= 0) selected = clicked;
			Draw("GUI.Toolbar " + position + " [" + string.Join(" | ", texts) + "] selected=" + selected);
			return selected;
		}

		public static void Box(Rect position, string text, GUIStyle style = null) {
			Draw("GUI.Box " + position + " " + Describe(text, style));
		}

		/// <summary>Nothing scrolls here, so the scroll position comes back as it was handed in.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			Draw("GUI.BeginScrollView " + position + " content=" + viewRect);
			return scrollPosition;
		}

		public static void EndScrollView() {
		}

		public static bool Button(Rect position, string text) {
			Draw("GUI.Button " + position + " " + Describe(text, null) + (text == click ? " clicked" : ""));
			return text == click;
		}
	}

	public static class GUILayout {
		public static void BeginVertical() {
		}

		public static void EndVertical() {
		}

		public static void Label(string text, params GUILayoutOption[] options) {
			Label(text, (GUIStyle)null, options);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) {
			string line = "GUILayout.Label " + GUI.Describe(text, style);
			foreach (GUILayoutOption option in options) line += " width=" + option.width.ToString(CultureInfo.InvariantCulture);
			GUI.Draw(line);
		}

		public static GUILayoutOption Width(float width) {
			return new GUILayoutOption { width = width };
		}
	}
}
