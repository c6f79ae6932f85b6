// Stand-in for the localization package's Language: strings per language from
// Resources "Languages/<code>" text files ([Page Name] lines, then KEY=Text lines; "\n" in a text is
// a newline; lines starting with # are comments). The default language is "en".
using System.Collections.Generic;
using UnityEngine;

public static class Language
{
	private static List<KeyValuePair<string, Dictionary<string, string>>> pages;

	public static string Get(string key, string sheetTitle)
	{
		string text;
		foreach (KeyValuePair<string, Dictionary<string, string>> page in Pages())
		{
			if (page.Key == sheetTitle && page.Value.TryGetValue(key, out text))
			{
				return text;
			}
		}
		return key;
	}

	/// <summary>
	/// The text from the first page that holds the key.
	/// </summary>
	public static string Get(string key)
	{
		string text;
		foreach (KeyValuePair<string, Dictionary<string, string>> page in Pages())
		{
			if (page.Value.TryGetValue(key, out text))
			{
				return text;
			}
		}
		return key;
	}

	/// <summary>
	/// Keeps the current language when there are no strings for the code.
	/// </summary>
	public static void SwitchLanguage(string languageCode)
	{
		TextAsset file = Resources.Load("Languages/" + languageCode, typeof(TextAsset)) as TextAsset;
		if (file == null)
		{
			Debug.LogWarning("No strings for language: " + languageCode);
			return;
		}
		pages = Parse(file.text);
	}

	private static List<KeyValuePair<string, Dictionary<string, string>>> Pages()
	{
		if (pages == null)
		{
			SwitchLanguage("en");
		}
		return pages ?? new List<KeyValuePair<string, Dictionary<string, string>>>();
	}

	private static List<KeyValuePair<string, Dictionary<string, string>>> Parse(string text)
	{
		List<KeyValuePair<string, Dictionary<string, string>>> result = new List<KeyValuePair<string, Dictionary<string, string>>>();
		Dictionary<string, string> page = null;
		foreach (string rawLine in text.Split('\n'))
		{
			string line = rawLine.TrimEnd('\r');
			if (line.Trim().Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (line.StartsWith("[") && line.EndsWith("]"))
			{
				page = new Dictionary<string, string>();
				result.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2), page));
				continue;
			}
			int separator = line.IndexOf('=');
			if (page != null && separator > 0)
			{
				page[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Replace("\\n", "\n");
			}
		}
		return result;
	}
}
