/*
 * Supplies the main menu's display strings in Danish or English. The language code comes from
 * PlayerPrefs under "LangID", or from the device's system language when none is stored. Callers
 * use the static Get property, which caches one subclass instance and rebuilds it only when the
 * stored code differs from the one it was built for. Each subclass answers the abstract properties
 * with fixed literals, so a new text must be overridden in both _Main_DA and _Main_EN before they
 * compile.
 */
using UnityEngine;

using UnityEngine.SceneManagement;



public abstract class LocalizerMain{

	/// <summary>
	/// Maps the device language to a two-letter code. Any language outside the six listed, for
	/// example French, falls back to "EN". German, Swedish, Norwegian and Faroese get their own
	/// codes, but Get still turns them into the English texts.
	/// </summary>
	private static string getDefaultLanguage(){

		switch(Application.systemLanguage){

			case SystemLanguage.Danish: return "DA" ;

			case SystemLanguage.English: return "EN" ;

			case SystemLanguage.Faroese: return "FO" ;

			case SystemLanguage.German: return "DE" ;

			case SystemLanguage.Norwegian: return "NO" ;

			case SystemLanguage.Swedish: return "SV" ;

			default: return "EN";

		}

	}



    /// <summary>
    /// Language code the cached instance was built for. It is null until the first access, so the
    /// first Get always builds an instance.
    /// </summary>
    private static string SetLang = null ;

    /// <summary>
    /// Shared instance handed out by Get. It is replaced, not changed, when the language code
    /// changes.
    /// </summary>
    private static LocalizerMain currentLang = null;                      

	public static LocalizerMain Get{



		// Reads the preference on every access, so a language saved elsewhere applies on the next
		// call to Get. Example: with no "LangID" stored and the device set to Swedish, langid is
		// "SV". That differs from a null SetLang, so a _Main_EN is built and kept until the code
		// changes.
		get{

			string langid = PlayerPrefs.GetString("LangID", getDefaultLanguage());

			if(SetLang != langid){

				currentLang = null;

			}

			if(currentLang == null){

				SetLang = langid;



				// Only "DA" selects the Danish texts. "DE", "SV", "NO", "FO", "EN" and any
				// unrecognised stored value all build the English instance.
				switch(langid){

					case "DA": currentLang = new _Main_DA(); break;

					case "DE": currentLang = new _Main_EN(); break;

					case "SV": currentLang = new _Main_EN(); break;

					case "NO": currentLang = new _Main_EN(); break;

					case "FO": currentLang = new _Main_EN(); break;

					case "EN": currentLang = new _Main_EN(); break;

					default: currentLang = new _Main_EN(); break;



				}



			}



			return currentLang;



		}

	}



    /// <summary>
    /// Each property is one fixed label for the menu or the rating prompt, in the subclass's
    /// language.
    /// </summary>
    public abstract string Title_OverUnder{ get; }

    public abstract string Title_Roulette{ get; }

    public abstract string Title_NeverHaveIEver{ get; }

    public abstract string Title_SpinTheBottle{ get; }

    public abstract string Title_ThreeMan{ get; }

    public abstract string Title_Recipes{ get; }

    public abstract string btnBack{ get; }

    public abstract string MainTitle{ get; }

    public abstract string SelectLanguage{ get; }

	public abstract string QuitApp{ get; }

	public abstract string Settings{ get; }

	public abstract string Players{ get; }

	public abstract string Loading{ get; }

	public abstract string Audio{ get; }

    public abstract string Activated { get; }

	public abstract string RateThisApp{ get; }

	public abstract string RateMsg{ get; }

	public abstract string RateIt{ get; }

	public abstract string RateLater{ get; }

	public abstract string RateNever{ get; }

}



/// <summary>
/// Danish texts, returned by Get only for the code "DA".
/// </summary>
public class _Main_DA : LocalizerMain { 



	public override string Title_OverUnder{get{ return "Over eller Under"; }}

	public override string Title_Roulette{get{ return "Roulette"; }}

	public override string Title_NeverHaveIEver{get{ return "Jeg har aldrig..."; }}

	public override string Title_SpinTheBottle{get{ return "Flaskehalsen"; }}

	public override string Title_ThreeMan{get{ return "Træmand"; }}

	public override string Title_Recipes{get{ return "Opskrifter"; }}

	public override string btnBack{get{ return "Tilbage"; }}

	public override string MainTitle{get{ return "Bliv Fuld!"; }}

	public override string SelectLanguage{get{ return "Vælg sprog:"; }}

	public override string QuitApp{get{ return "Afslut"; }}

	public override string Settings{get{ return "Indstillinger"; }}

	public override string Players{get{ return "Spillere"; }}

	public override string Loading{get{ return "Indlæser"; }}

	public override string Audio{get{ return "Lyd:"; }}

    public override string Activated { get { return "Slået til"; } }

	public override string RateThisApp{get{ return "Bedøm denne app"; }}

	public override string RateMsg{get{ return "Hvis ikke du er for fuld, må du meget gerne bedømme denne app."; }}

	public override string RateIt{get{ return "Bedøm nu"; }}

	public override string RateLater{get{ return "Bedøm senere"; }}

	public override string RateNever{get{ return "Spørg ikke igen"; }}



}



/// <summary>
/// English texts, also used for the German, Swedish, Norwegian, Faroese and unrecognised codes.
/// </summary>
public class _Main_EN : LocalizerMain {



	public override string Title_OverUnder{get{ return "Over or Under"; }}

	public override string Title_Roulette{get{ return "Roulette"; }}

	public override string Title_NeverHaveIEver{get{ return "Never Have I Ever"; }}

	public override string Title_SpinTheBottle{get{ return "Spin the Bottle"; }}

	public override string Title_ThreeMan{get{ return "Three-Man"; }}

	public override string Title_Recipes{get{ return "Recipes"; }}

	public override string btnBack{get{ return "Back"; }}

	public override string MainTitle{get{ return "Get Drunk!"; }}

	public override string SelectLanguage{get{ return "Select language:"; }}

	public override string QuitApp{get{ return "Quit"; }}

	public override string Settings{get{ return "Settings"; }}

	public override string Players{get{ return "Players"; }}

	public override string Loading{get{ return "Loading"; }}

	public override string Audio{get{ return "Audio:"; }}

    public override string Activated { get { return "Activated"; } }

	public override string RateThisApp{get{ return "Rate this app"; }}

	public override string RateMsg{get{ return "If you are not too drunk, please take some time to rate this app."; }}

	public override string RateIt{get{ return "Rate it"; }}

	public override string RateLater{get{ return "Later"; }}

	public override string RateNever{get{ return "Don't ask again"; }}

}
