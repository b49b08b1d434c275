// Stand-in for UnityEngine.PlayerPrefs: the keys live in a file beside the program, written on Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
	private static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
	internal static Dictionary<string, string> keys;

	private static Dictionary<string, string> prefs => keys ??= File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();

	public static bool HasKey(string key) => prefs.ContainsKey(key);

	public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";

	public static void SetString(string key, string value) => prefs[key] = value;

	public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(prefs));

	public static void DeleteAll()
	{
		keys = new Dictionary<string, string>();
		Save();
	}
}
