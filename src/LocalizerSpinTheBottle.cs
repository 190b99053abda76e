/*
 * Picks and caches the Spin the Bottle text set for the player's language. Get reads the language
 * code stored in PlayerPrefs under "LangID", falling back to a code derived from the device
 * language. It builds a new subclass instance only when that code differs from the one used on the
 * previous call. Subclasses supply every label, plus the truth questions and dares as lists.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class LocalizerSpinTheBottle
{
    public abstract string Truth { get; }
    public abstract string Dare { get; }
    public abstract string TapToContinue { get; }
    public abstract string BtnBack { get; }

    public abstract string NumberOfSips { get; }
    public abstract string NextPlayer { get; }
    public abstract string BottomsUp { get; }
    public abstract string ClickToStart { get; }
    public abstract string StartupMsg { get; }
    public abstract string OwnRules { get; }
    public abstract string BuiltIn { get; }

    public abstract List<string> Questions { get; }
    public abstract List<string> Dares { get; }

    /// <summary>
    /// Instance shared by every caller of Get, replaced whenever Get sees a different language
    /// code.
    /// </summary>
    private static LocalizerSpinTheBottle currentLang;

    /// <summary>
    /// Code that currentLang was built for; both fields start null, so the first Get always builds
    /// an instance.
    /// </summary>
    private static string SetLang;

    /// <summary>
    /// Maps the device language to a two-letter code; Finnish, English and any language not listed
    /// all give EN.
    /// </summary>
    private static string GetDefaultLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Danish:
                return "DA";
            case SystemLanguage.Finnish:
                return "EN";
            case SystemLanguage.Swedish:
                return "SV";
            case SystemLanguage.Norwegian:
                return "NO";
            case SystemLanguage.English:
                return "EN";
            case SystemLanguage.German:
                return "DE";
            case SystemLanguage.Faroese:
                return "FO";
            default:
                return "EN";
        }
    }

    public static LocalizerSpinTheBottle Get
    {
        get
        {
            // PlayerPrefs is queried on every access, so a changed LangID takes effect on the next
            // Get with no reset call.
            var lang = PlayerPrefs.GetString("LangID", GetDefaultLanguage());

            if (SetLang != lang)
            {
                //Force wanted language
                currentLang = null;
            }

            if (currentLang == null)
            {
                SetLang = lang;

                // Only DA gets its own class; EN, DE, SV, NO, FO and any unknown code all receive
                // the English text set.
                switch (lang)
                {
                    case "DA":
                        currentLang = new _GameSpinBottle_DA();
                        break;
                    case "EN":
                        currentLang = new _GameSpinBottle_EN();
                        break;
                    case "DE":
                        currentLang = new _GameSpinBottle_EN();
                        break;
                    case "SV":
                        currentLang = new _GameSpinBottle_EN();
                        break;
                    case "NO":
                        currentLang = new _GameSpinBottle_EN();
                        break;
                    case "FO":
                        currentLang = new _GameSpinBottle_EN();
                        break;
                    default:
                        currentLang = new _GameSpinBottle_EN();
                        break;
                }
            }

            return currentLang;
        }
    }
}
