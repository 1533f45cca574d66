// Stands in for SmartLocalization's LanguageManager: keeps the current language; with no language tables a key reads back as itself.
using System.Collections.Generic;

namespace SmartLocalization
{
	public class LanguageManager
	{
		private static LanguageManager instance;
		// The loaded language's texts by key. The tables are content outside these scripts, so it stays empty.
		private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
				}
				return instance;
			}
		}

		// The language code last asked for, e.g. "zh-CHS"; null until ChangeLanguage.
		public string LoadedLanguage { get; private set; }

		public void ChangeLanguage(string languageCode)
		{
			LoadedLanguage = languageCode;
		}

		public string GetTextValue(string key)
		{
			string text;
			if (key != null && texts.TryGetValue(key, out text))
			{
				return text;
			}
			return key;
		}
	}
}
