using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The typed commands of the start: click LABEL, wait SECONDS, screen, pause, resume.
public static class Commands
{
	// Keeps the frames to the clock, as a device does; tests run them as fast as they go.
	public static bool paced = false;

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		switch (words[0]) {
		case "click":
			if (!Click(words.Length > 1 ? words[1] : string.Empty)) Console.WriteLine("No button on screen: " + line);
			Engine.Frame(Scene.FRAME);
			break;
		case "wait":
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "screen":
			Console.Write(ScreenDump.Print());
			break;
		case "pause":
			Engine.Pause(true);
			break;
		case "resume":
			Engine.Pause(false);
			break;
		case "":
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
	}

	public static void Wait(float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		int frames = (int)Math.Round(seconds / Scene.FRAME);
		for (int i = 1; i <= frames; i++) {
			Engine.Frame(Scene.FRAME);
			int ahead = (int)(i * Scene.FRAME * 1000 - clock.ElapsedMilliseconds);
			if (paced && ahead > 0) System.Threading.Thread.Sleep(ahead);
		}
	}

	// Taps the topmost on-screen button whose object name, sprite name or label text is the label, or a button of an open
	// device dialog: pointer down, pointer up, then the click if interactable, as the event system sends them.
	public static bool Click(string label)
	{
		if (Utilities.Press(label)) return true;
		Button button = ScreenDump.Buttons().LastOrDefault(b => b.name == label
			|| (b.image != null && b.image.sprite != null && b.image.sprite.name == label)
			|| b.GetComponentsInChildren<Text>().Any(t => t.enabled && t.text == label));
		if (button == null) return false;
		foreach (IPointerDownHandler handler in button.gameObject.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(new PointerEventData());
		foreach (IPointerUpHandler handler in button.gameObject.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(new PointerEventData());
		if (button.interactable) button.onClick.Invoke();
		return true;
	}
}
