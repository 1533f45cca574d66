/*
 * Puts localized text from SmartLocalization's LanguageManager into this object's TextMesh,
 * switching the mesh to FontManager's current font before each change. A Key set in the inspector
 * is translated on enable. SetText overloads show either a translated key plus a suffix or a
 * literal string. Static helpers return translations for other code.
 */
using System;
using UnityEngine;
using SmartLocalization;

/// <summary>
/// Class to handle text translastions based on LanguageManager.
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class Translatable : MonoBehaviour
{
    #region Public fields
    public string AdditionalText { get; set; }
    public string Key = string.Empty;
    #endregion

    #region Private fields
    private static bool initialized = false;
    private TextMesh translatedText;
    #endregion

    #region Public methods
    /// <summary>
    /// Initializes SmarLocalization language manager.
    /// </summary>
    public static void Init()
    {
        if (!initialized)
        {
            initialized = true;
        }
        // Runs on every call and applies the language from BellariaUtils.GetLanguageString.
        SmartLocalization.LanguageManager.Instance.ChangeLanguage(BellariaUtils.GetLanguageString());
    }

    /// <summary>
    /// Initializes the key to actual value (translation)
    /// </summary>
    void OnEnable()
    {
        translatedText = gameObject.GetComponent<TextMesh>();
        // An empty Key leaves the mesh's text as authored.
        if (translatedText != null && Key != string.Empty)
        {
            CheckAndChange(translatedText, FontManager.instance.GetFont());
            translatedText.text = LanguageManager.Instance.GetTextValue(Key);
        }
    }

    /// <summary>
    /// Gets the translation from the the language manager
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetTranslation(string key, bool upperCase = false)
    {
        if (upperCase)
        {
            return LanguageManager.Instance.GetTextValue(key).ToUpper();
        }
        return LanguageManager.Instance.GetTextValue(key);
    }

    public static string GetTranslation(string key, string parameter, bool upperCase = false)
    {
        string result = string.Empty;

        if (upperCase)
        {
            result = LanguageManager.Instance.GetTextValue(key).ToUpper();
        }
        else
        {
            result = LanguageManager.Instance.GetTextValue(key);
        }

        // Fills the "{parameter}" placeholder: "Level {parameter}" with "3" gives "Level 3".
        return result.Replace("{parameter}", parameter);
    }

    /// <summary>
    /// Change current text to specified Key.
    /// </summary>
    /// <param name="key"></param>
    public void SetText(string key, string extraString, bool upperCase = false)
    {
        // Fetches the TextMesh lazily, because this can be called before OnEnable.
        if (translatedText == null)
        {
            translatedText = gameObject.GetComponent<TextMesh>();
        }

        // A null or empty key clears the text and skips the font check.
        if (string.IsNullOrEmpty(key))
        {
            translatedText.text = string.Empty;
            return;
        }
        
        CheckAndChange(translatedText, FontManager.instance.GetFont());
        
        if (upperCase)
        {
            // Upper-casing applies to both the translation and extraString.
            translatedText.text = (LanguageManager.Instance.GetTextValue(key) + extraString).ToUpper();
        }
        else
        {
            translatedText.text = LanguageManager.Instance.GetTextValue(key) + extraString;
        }
    }

    /// <summary>
    /// Shows the text as given, with no lookup. A call with a string and a bool picks this overload
    /// rather than the key one.
    /// </summary>
    public void SetText(string text, bool upperCase = false)
    {
        if (translatedText == null)
        {
            translatedText = gameObject.GetComponent<TextMesh>();
        }

        if (string.IsNullOrEmpty(text))
        {
            translatedText.text = string.Empty;
            return;
        }

        CheckAndChange(translatedText, FontManager.instance.GetFont());

        if (upperCase)
        {
            translatedText.text = text.ToUpper();
        }
        else
        {
            translatedText.text = text;
        }
    }

    private void CheckAndChange(TextMesh textMesh, Font newFont)
    {
        // Assigns the font and material only when the font differs. The renderer needs the font's
        // material for the glyphs to draw.
        if (textMesh.font != newFont)
        {
            textMesh.font = newFont;
            textMesh.renderer.material = newFont.material;
            textMesh.renderer.material.mainTexture = newFont.material.mainTexture;
        }
    }
    #endregion
}
