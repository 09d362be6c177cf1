using System.Reflection;
using UnityEngine;

// The scene as the Unity scene holds it: the four views, and "GameObject" carrying Game and the ads script, with Game's
// serialized fields filled before its Awake.
public static class Scene
{
	public const float FRAME = 1f / 60;
	public const string ANDROID_GAME_ID = "1000001";

	public static Game Load()
	{
		Engine.Reset(640, 1136);
		foreach (string view in new string[] { "GameView", "FreeView", "InfoView", "BannerView" }) {
			new GameObject(view);
		}
		GameObject host = new GameObject("GameObject");
		host.SetActive(false);
		Game game = host.AddComponent<Game>();
		host.AddComponent<GoogleMobileAdsScript>();
		foreach (FieldInfo field in typeof(Game).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (field.FieldType == typeof(AudioClip)) field.SetValue(game, AudioClip.Create(field.Name, 1, 1, 44100, false));
		}
		game.reelSound = new AudioClip[] { AudioClip.Create("reelSound_0", 1, 1, 44100, false), AudioClip.Create("reelSound_1", 1, 1, 44100, false) };
		typeof(Game).GetField("androidGameId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, ANDROID_GAME_ID);
		host.SetActive(true);
		Engine.Frame(FRAME);
		return game;
	}
}
