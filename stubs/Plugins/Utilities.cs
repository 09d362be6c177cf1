// Stand-in for the native Utilities plugin and the device behind it: a dialog is printed and answered by the host's taps,
// and local notifications are printed and kept until cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Utilities
{
	internal static string[] dialog;
	public static Dictionary<int, string> notifications = new Dictionary<int, string>();

	public static void PopupAlert(string title, string message, string noButton, string yesButton, string result)
	{
		dialog = new string[] { noButton, yesButton, result };
		Console.WriteLine("Dialog: " + title + ": " + message + " [" + noButton + "] [" + yesButton + "]");
	}

	// A tap on a button of the open dialog; the yes button sends its result to the game.
	public static bool Press(string label)
	{
		if (dialog == null || (label != dialog[0] && label != dialog[1])) return false;
		string[] pressed = dialog;
		dialog = null;
		if (label == pressed[1]) GameObject.Find("GameObject").SendMessage("ResultConfirmView", pressed[2]);
		return true;
	}

	public static void SendNotification(int id, long delaySeconds, string title, string message)
	{
		notifications[id] = message;
		Console.WriteLine("Notification " + id + " in " + delaySeconds + " s: " + title + ": " + message);
	}

	public static void CancelNotification(int id)
	{
		if (notifications.Remove(id)) Console.WriteLine("Notification " + id + " cancelled");
	}
}
