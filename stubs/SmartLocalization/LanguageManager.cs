// Stands in for SmartLocalization's LanguageManager: keeps the current language; with no language tables a key reads back as itself.
namespace SmartLocalization
{
	public class LanguageManager
	{
		public static LanguageManager Instance { get; } = new LanguageManager();

		// The language code last asked for, e.g. "zh-CHS"; null until ChangeLanguage.
		public string LoadedLanguage { get; private set; }

		public void ChangeLanguage(string languageCode)
		{
			LoadedLanguage = languageCode;
		}

		// The texts are content outside these scripts: none is loaded.
		public string GetTextValue(string key) => key;
	}
}
