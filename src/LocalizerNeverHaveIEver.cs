/*
 * Chooses the text provider for the Never Have I Ever game from the LangID preference, falling
 * back to the device language. The chosen instance is cached until the preference changes.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * This class will determine the language of this game and provide 
 * the text based on users' selection
 * */

public abstract partial class LocalizerNeverHaveIEver
{
    /// <summary>
    /// The language ID that currentLang was built for.
    /// </summary>
    private static string SetLang;
    private static LocalizerNeverHaveIEver currentLang;

    /// <summary>
    /// Maps the device language to a two-letter ID; any language not listed gets "EN".
    /// </summary>
    private static string GetDefaultLanguage()
    {
        SystemLanguage mysystemLang = Application.systemLanguage;
        switch (mysystemLang)
        {
            case SystemLanguage.Danish:
                return "DA";
            case SystemLanguage.German:
                return "DE";
            case SystemLanguage.Norwegian:
                return "NO";
            case SystemLanguage.Swedish:
                return "SV";
            case SystemLanguage.Faroese:
                return "FO";
            case SystemLanguage.English:
            default:
                return "EN";
        }
    }    

    /// <summary>
    /// Reads LangID on every access, so a changed preference takes effect on the next call. Only
    /// "DA" gets its own subclass, and every other ID, including unknown ones, gets the EN
    /// subclass.
    /// </summary>
    public static LocalizerNeverHaveIEver Get
    {
        get
        {
            string myLangID = PlayerPrefs.GetString("LangID", GetDefaultLanguage());
            // A different ID drops the cached instance so a new one is built below.
            if (SetLang != myLangID)
            {
                currentLang = null;
            }

            if (currentLang == null)
            {
                SetLang = myLangID;
                switch (myLangID)
                {
                    case "DA": currentLang = new _GameNeverHaveIEver_DA(); break;
                    case "DE": currentLang = new _GameNeverHaveIEver_EN(); break;
                    case "SV": currentLang = new _GameNeverHaveIEver_EN(); break;
                    case "NO": currentLang = new _GameNeverHaveIEver_EN(); break;
                    case "FO": currentLang = new _GameNeverHaveIEver_EN(); break;
                    case "EN": 
                    default: currentLang = new _GameNeverHaveIEver_EN(); break;
                }
            }
            return currentLang;
        }
    }
}
