// Stand-in for the SecurityPlayerPrefs plugin: the values go through PlayerPrefs as they are.
using UnityEngine;

public static class SecurityPlayerPrefs
{
	public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
}
