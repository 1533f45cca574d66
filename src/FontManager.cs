using UnityEngine;

/// <summary>
/// Gives Translatable the font of the current language, loaded once from Resources "Fonts/&lt;language&gt;".
/// It sits on an object kept across scene loads, so the game scene's texts use it too.
/// </summary>
public class FontManager : MonoBehaviour
{
	private static FontManager _instance;
	private Font font;

	public static FontManager instance
	{
		get
		{
			// Found lazily, because any text may ask before this object's Awake has run.
			if (_instance == null)
			{
				_instance = FindObjectOfType<FontManager>();
			}
			return _instance;
		}
	}

	public Font GetFont()
	{
		if (font == null)
		{
			font = Resources.Load("Fonts/" + BellariaUtils.GetLanguageString()) as Font;
		}
		return font;
	}
}
