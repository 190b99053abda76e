/*
 * Supplies the texts of the Over/Under card game in Danish or English, using the same pattern as
 * the main menu localizer. The static Get property reads "LangID" from PlayerPrefs, falling back
 * to the system language. It keeps one cached subclass instance until that code changes. Apart
 * from fixed labels, the subclasses build the loss message from a drink count.
 */
using UnityEngine;



public abstract class LocalizerOverUnder{

	

	/// <summary>
	/// Cached instance, cleared by Get whenever SetLang no longer matches the stored code.
	/// </summary>
	private static LocalizerOverUnder currentLang ;

    private static string SetLang = null;

	/// <summary>
	/// Unlisted system languages, such as French, give "EN".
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

	#region get

	public static LocalizerOverUnder Get{

		get{
            // Read on each access, so a language picked in settings takes effect on the next call.
            string langid = PlayerPrefs.GetString("LangID", getDefaultLanguage());
            if (SetLang != langid)
            {
                currentLang = null;
            }
            if (currentLang == null)
            {
                SetLang = langid;
                // Only "DA" gets the Danish texts. Every other code, including unrecognised ones,
                // gets the English class.
                switch (langid)
                {
                    case "DA": currentLang = new _GameOverUnder_DA(); break;
                    case "DE": currentLang = new _GameOverUnder_EN(); break;
                    case "SV": currentLang = new _GameOverUnder_EN(); break;
                    case "NO": currentLang = new _GameOverUnder_EN(); break;
                    case "FO": currentLang = new _GameOverUnder_EN(); break;
                    case "EN": currentLang = new _GameOverUnder_EN(); break;
                    default: currentLang = new _GameOverUnder_EN(); break;
                }
            }
            return currentLang;
		}

	}

	#endregion



	/// <summary>
	/// NumberOfSips and CardsLeft end in a colon and a space in both subclasses, so a value can be
	/// appended directly.
	/// </summary>
	public abstract string BtnOver			{ get; }

	public abstract string BtnUnder			{ get; }

	public abstract string BtnPassOn		{ get; }

	public abstract string BtnBack			{ get; }	

	public abstract string NumberOfSips		{ get; }	

	public abstract string Correct			{ get; }	

	public abstract string Incorrect		{ get; }	

	public abstract string ItsADraw		    { get; }	

	public abstract string CardsLeft		{ get; }	

	public abstract string GameOver			{ get; }	

	public abstract string NextPlayer		{ get; }	

	public abstract string BottomsUp		{ get; }	

	public abstract string ClickToStart		{ get; }	



	/// <summary>
	/// Builds the loss message from the number of sips. Both subclasses choose one of three
	/// wordings based on the count.
	/// </summary>
	public abstract string YouLost		    (int DrinkCount);	

}



public class _GameOverUnder_DA : LocalizerOverUnder {



	public override string BtnBack			{get{ return "Tilbage";	 }}

	public override string BtnPassOn		{get{ return "Giv videre!"; }}

	public override string BtnUnder			{get{ return "Under"; }}

	public override string BtnOver			{get{ return "Over"; }}

	public override string GameOver			{get{ return "Spillet er slut! (tryk for at spille igen)"; }}

	public override string NumberOfSips		{get{ return "Antal tåre: "; }}

	public override string Correct			{get{ return "Korrekt!"; }}

	public override string Incorrect		{get{ return "Forkert!"; }}

	public override string CardsLeft		{get{ return "Kort tilbage: "; }}

	public override string ItsADraw		    {get{ return "Uafgjort"; }}

	public override string NextPlayer		{get{ return "Næste spiller! Tryk når du er klar"; }}

	public override string BottomsUp		{get{ return "Bund!"; }}

	public override string ClickToStart		{get{ return "Tryk her for at starte spillet"; }}



	/// <summary>
	/// A count of 1 gives the singular sentence, and anything above 5 says to empty the glass.
	/// Every other value, including 0 or a negative count, is inserted as a number: 3 gives "Drik 3
	/// tåre!".
	/// </summary>
	public override string YouLost(int DrinkCount){

		if(DrinkCount == 1){

			return "Du tabte! Drik 1 tår! (tryk for at forsætte)";

		}else if(DrinkCount > 5){

			return "Du tabte! Du bunder! (tryk for at forsætte)";

		}else{

			return "Du tabte! Drik "+DrinkCount+" tåre! (tryk for at forsætte)";

		}

	}

}





public class _GameOverUnder_EN : LocalizerOverUnder {



	public override string BtnBack			{get{ return "Back";	 }}

	public override string BtnPassOn		{get{ return "Pass on!"; }}

	public override string BtnUnder			{get{ return "Under"; }}

	public override string BtnOver			{get{ return "Over"; }}

	public override string GameOver			{get{ return "The game is over! (tap to play again)"; }}

	public override string NumberOfSips		{get{ return "Number of sips: "; }}

	public override string Correct			{get{ return "Correct!"; }}

	public override string Incorrect		{get{ return "Incorrect!"; }}

	public override string CardsLeft		{get{ return "Cards left: "; }}

	public override string ItsADraw		    {get{ return "Draw!"; }}

	public override string NextPlayer		{get{ return "Next player! Tap when ready."; }}

	public override string BottomsUp		{get{ return "Bottoms up!"; }}

	public override string ClickToStart		{get{ return "Tap the screen to start the game"; }}



	/// <summary>
	/// Same three branches as the Danish text. 1 gives "Drink 1 sip!" and 6 or more gives "Bottoms
	/// up!". Any other value is written in, so 4 gives "Drink 4 sips!" and 0 gives "Drink 0 sips!".
	/// </summary>
	public override string YouLost(int DrinkCount){

		if(DrinkCount == 1){

			return "You lost! Drink 1 sip! (tap to continue game)";

		}else if(DrinkCount > 5){

			return "You lost! Bottoms up! (tap to continue game)";

		}else{

			return "You lost! Drink "+DrinkCount+" sips! (tap to continue game)";

		}

	}

}
