// Stand-in for the "Secured PlayerPrefs" asset-store plugin (an encrypted PlayerPrefs wrapper): a working
// key/value store kept, in plain text, in the file "prefs.txt" of the folder that the environment variable
// PLAYERPREFS_DIR names (./saves when it is unset). Values set are kept in memory; Save writes them out,
// and the next start reads them back.
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keys or values holding a tab or line break do not read back intact from this file, unlike
/// PlayerPrefs storage.
/// </summary>
public static class SecuredPlayerPrefs
{
	static Dictionary<string, string> values;

	static string FilePath
	{
		get
		{
			string dir = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
			if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.CurrentDirectory, "saves");
			return Path.Combine(dir, "prefs.txt");
		}
	}

	static Dictionary<string, string> Values
	{
		get
		{
			if (values == null) Reload();
			return values;
		}
	}

	/// <summary>Forgets what is in memory and reads the file of the folder that the setting names now.</summary>
	public static void Reload()
	{
		values = new Dictionary<string, string>();
		if (!File.Exists(FilePath)) return;
		foreach (string line in File.ReadAllLines(FilePath))
		{
			int tab = line.IndexOf('\t');
			if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
		}
	}

	public static void Save()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
		File.WriteAllLines(FilePath, lines);
	}

	public static bool HasKey(string key) { return Values.ContainsKey(key); }

	public static void DeleteKey(string key) { Values.Remove(key); }

	public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

	public static int GetInt(string key, int defaultValue = 0)
	{
		string s;
		int v;
		return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
	}

	public static void SetString(string key, string value) { Values[key] = value; }

	public static string GetString(string key, string defaultValue = "")
	{
		string s;
		return Values.TryGetValue(key, out s) ? s : defaultValue;
	}

	public static void SetBool(string key, bool value) { SetInt(key, value ? 1 : 0); }

	public static bool GetBool(string key, bool defaultValue = false) { return GetInt(key, defaultValue ? 1 : 0) != 0; }
}
