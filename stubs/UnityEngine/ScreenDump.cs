// Stand-in for the renderer: no picture is drawn; the screen dump prints what would be, in drawing order, and finds the
// buttons on screen for the host's taps. The scene's roots sit at the centre of a Screen.width x Screen.height screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class ScreenDump
	{
		public static string Print()
		{
			StringBuilder screen = new StringBuilder();
			Walk((t, depth) => {
				string line = Describe(t);
				if (line != null) screen.Append(new string(' ', 2 * depth)).AppendLine(line);
			});
			return screen.ToString();
		}

		public static List<Button> Buttons()
		{
			List<Button> buttons = new List<Button>();
			Walk((t, depth) => buttons.AddRange(t.gameObject.GetComponents<Button>().Where(b => b.enabled)));
			return buttons;
		}

		static string Describe(Transform t)
		{
			List<string> parts = new List<string>();
			Image image = t.GetComponent<Image>();
			Text text = t.GetComponent<Text>();
			if (Drawn(image)) parts.Add(image.sprite == null ? "panel" : image.sprite.name.Length > 0 ? image.sprite.name : "image " + image.sprite.rect.width + "x" + image.sprite.rect.height);
			if (Drawn(text)) parts.Add("\"" + text.text + "\"");
			if (parts.Count == 0) return null;
			float alpha = Alpha(Drawn(image) ? image : text);
			if (alpha < 1) parts.Add("(alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture) + ")");
			Button button = t.GetComponent<Button>();
			if (button != null) parts.Add(button.interactable ? "[button]" : "[button, not interactable]");
			return (t.name == "New Game Object" ? "" : t.name + ": ") + string.Join(" ", parts);
		}

		static float Alpha(Graphic g) { return g.color.a * g.canvasRenderer.GetColor().a; }
		static bool Drawn(Graphic g) { return g != null && g.enabled && Alpha(g) > 0.005f; }

		// Visits the active objects on screen, parents before children, leaving out those outside their masks.
		static void Walk(Action<Transform, int> visit)
		{
			foreach (Transform root in Engine.roots.ToList()) Walk(root, 0, new List<(Vector3, Vector2)>(), visit);
		}

		static void Walk(Transform t, int depth, List<(Vector3 centre, Vector2 size)> masks, Action<Transform, int> visit)
		{
			if (!t.gameObject.activeSelf || t.destroyed) return;
			Vector3 centre = t.worldPosition;
			Vector2 size = Vector3.Scale(((RectTransform)t).sizeDelta, t.worldScale);
			bool onScreen = Math.Abs(centre.x) - Math.Abs(size.x) / 2 < Screen.width / 2f && Math.Abs(centre.y) - Math.Abs(size.y) / 2 < Screen.height / 2f;
			bool inMasks = masks.All(m => Math.Abs(centre.x - m.centre.x) <= Math.Abs(m.size.x) / 2 && Math.Abs(centre.y - m.centre.y) <= Math.Abs(m.size.y) / 2);
			if (!inMasks) return;
			if (onScreen) visit(t, depth);
			Mask mask = t.GetComponent<Mask>();
			if (mask != null && mask.enabled) masks = masks.Append((centre, size)).ToList();
			foreach (Transform child in t.children.ToList()) Walk(child, depth + 1, masks, visit);
		}
	}
}
