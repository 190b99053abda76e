/*
 * Picks and caches the Spin the Wheel text set for the player's language, the same way the bottle
 * localizer does. Get compares the PlayerPrefs "LangID" code, or a code from the device language,
 * with the code cached last time, and rebuilds only when they differ. Subclasses supply a label
 * for each wheel outcome and a matching rule text. Three of those rule texts are methods that
 * build the sentence from counts passed in by the caller.
 */
using UnityEngine;

public abstract class LocalizerSpinTheWheel
{
    public abstract string TapToContinue { get; }
    public abstract string BtnBack { get; }
    public abstract string Give { get; }
    public abstract string GiveTake { get; }
    public abstract string Drink { get; }
    public abstract string Copycat { get; }
    public abstract string Cheers { get; }
    public abstract string RuleGame { get; }
    public abstract string CategoryGame { get; }
    public abstract string Unlucky { get; }
    public abstract string Skip { get; }
    public abstract string BottomsUp { get; }
    
    //Rules
    public abstract string rules_Give(int DrinkCount, int LeftRightOrAll);
    /// <summary>
    /// Returns two sentences, one for sips given and one for sips drunk, each switching to singular
    /// wording when its own count is 1.
    /// </summary>
    public abstract string rules_GiveTake(int DrinkCount, int GiveCount);
    /// <summary>
    /// A count of 1 uses singular wording, a count above 9 becomes a bottoms-up message, and
    /// anything else is inserted as a number.
    /// </summary>
    public abstract string rules_Drink(int DrinkCount);
    public abstract string rules_Copycat { get; }
    public abstract string rules_Cheers { get; }
    public abstract string rules_RuleGame { get; }
    /// <summary>
    /// The Danish and English classes rebuild this text on each read with a random category, so two
    /// reads can differ.
    /// </summary>
    public abstract string rules_CategoryGame { get; }
    public abstract string rules_Unlucky { get; }
    public abstract string rules_Skip { get; }
    public abstract string rules_BottomsUp { get; }

    private static LocalizerSpinTheWheel currentLang;

    private static string SetLang;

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

    public static LocalizerSpinTheWheel Get
    {
        get
        {
            // Read on every access, so a changed LangID is picked up by the next Get.
            var lang = PlayerPrefs.GetString("LangID", GetDefaultLanguage());

            if (SetLang != lang)
            {
                //Force wanted language
                currentLang = null;
            }

            if (currentLang == null)
            {
                SetLang = lang;

                // Only DA maps to a Danish class; every other code, known or not, yields the
                // English text.
                switch (lang)
                {
                    case "DA":
                        currentLang = new _GameSpinTheWheel_DA();
                        break;
                    case "EN":
                        currentLang = new _GameSpinTheWheel_EN();
                        break;
                    case "DE":
                        currentLang = new _GameSpinTheWheel_EN();
                        break;
                    case "SV":
                        currentLang = new _GameSpinTheWheel_EN();
                        break;
                    case "NO":
                        currentLang = new _GameSpinTheWheel_EN();
                        break;
                    case "FO":
                        currentLang = new _GameSpinTheWheel_EN();
                        break;
                    default:
                        currentLang = new _GameSpinTheWheel_EN();
                        break;
                }
            }

            return currentLang;
        }
    }

}
