using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start program does, on saved data that the test seeds, and reads what it shows.
static class Play
{
	public static Game Start(params string[] prefs)
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "slot-test-" + Guid.NewGuid());
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, "prefs.txt"), prefs);
		return Scene.Load();
	}

	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			foreach (string command in commands) Commands.Run(command);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static string Screen() { return ScreenDump.Print(); }

	public static T Get<T>(Game game, string field)
	{
		return (T)typeof(Game).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
	}

	// The text that one of Game's number objects shows.
	public static string Shown(Game game, string field)
	{
		return Get<GameObject>(game, field).GetComponent<UnityEngine.UI.Text>().text;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	// The item resting at the centre row of a reel, and the saved value of a key.
	public static Item Centre(string reel)
	{
		Item item = ((GameObject)Find(reel).GetComponent<Reel>().items[2]).GetComponent<Item>();
		Assert.Equal(0f, item.transform.localPosition.y);
		return item;
	}

	public static string Saved(string key) { return PlayerPrefs.GetString(key, null); }
}
