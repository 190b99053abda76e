/*
 * Checks that the localizers take their texts from the stored LangID and, when none is stored,
 * from the machine's UI culture. One text from each of six localizers stands for its whole set.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LanguageTests
{
    static string[] Texts()
    {
        return new[]
        {
            LocalizerMain.Get.Settings,
            LocalizerNeverHaveIEver.Get.TapToStart,
            LocalizerOverUnder.Get.BtnPassOn,
            LocalizerSpinTheBottle.Get.Dare,
            LocalizerSpinTheWheel.Get.Copycat,
            LocalizerThreeMan.Get.Toilet,
        };
    }

    /// <summary>
    /// DE has no texts here, so a stored DE falls back to English.
    /// </summary>
    [Fact]
    public void EachLocalizerGivesTheStoredLanguageOrTheMachineOne()
    {
        string[] danish = { "Indstillinger", "--Tryk her for at starte--", "Giv videre!", "Konsekvens", "Kopi", "Toiletbesøg!" };
        string[] english = { "Settings", "--Tap here to start--", "Pass on!", "Dare", "Copycat", "Toilet break!" };
        // The UI culture and the preferences are process-wide, so the finally restores both for
        // the tests that follow.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("LangID", "DA");
            Assert.Equal(danish, Texts());
            PlayerPrefs.SetString("LangID", "EN");
            Assert.Equal(english, Texts());
            PlayerPrefs.SetString("LangID", "DE");
            Assert.Equal(english, Texts());

            PlayerPrefs.DeleteAll();
            // With LangID deleted, da-DK maps to Danish through Application.systemLanguage.
            CultureInfo.CurrentUICulture = new CultureInfo("da-DK");
            Assert.Equal(danish, Texts());
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
            PlayerPrefs.DeleteAll();
        }
    }
}
