/*
 * Supplies the texts of the Three Man dice game in Danish or English. They are chosen through the
 * same cached, PlayerPrefs-driven Get property as the other localizers. Besides fixed button and
 * status labels, each subclass has a short title for every dice outcome and a longer rule text
 * with a matching name, such as Waterfall and rules_Waterfall. Rule texts that depend on a number
 * are methods that insert a sip count or pick a direction. The abstract members force both
 * subclasses to supply every one of them.
 */
using UnityEngine;



public abstract class LocalizerThreeMan{

	/// <summary>
	/// Instance returned by Get, kept across calls until the stored language code changes.
	/// </summary>
	private static LocalizerThreeMan currentLang ;

    /// <summary>
    /// Code the cached instance was made for; null means nothing has been built yet.
    /// </summary>
    private static string SetLang = null;

    /// <summary>
    /// The six listed system languages map to their own codes; everything else maps to "EN".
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

	public static LocalizerThreeMan Get{
		get{
            // Example: if "LangID" is saved as "DA" but Get last built for "EN", SetLang differs.
            // The cache is dropped and a _GameThreeMan_DA is built on this call.
            string langid = PlayerPrefs.GetString("LangID", getDefaultLanguage());
            if (SetLang != langid)
            {
                currentLang = null;
            }
            if (currentLang == null)
            {
                SetLang = langid;
                // German, Swedish, Norwegian and Faroese codes all receive the English texts, as
                // does any unrecognised code.
                switch (langid)
                {
                    case "DA": currentLang = new _GameThreeMan_DA(); break;
                    case "DE": currentLang = new _GameThreeMan_EN(); break;
                    case "SV": currentLang = new _GameThreeMan_EN(); break;
                    case "NO": currentLang = new _GameThreeMan_EN(); break;
                    case "FO": currentLang = new _GameThreeMan_EN(); break;
                    case "EN": currentLang = new _GameThreeMan_EN(); break;
                    default: currentLang = new _GameThreeMan_EN(); break;
                }
            }
            return currentLang;
		}
	}	



	/// <summary>
	/// Fixed labels for buttons and prompts. NumberOfSips ends in a colon and a space in both
	/// subclasses, so a count can follow it directly.
	/// </summary>
	public abstract string TapToContinue		{ get; }

	public abstract string BtnBack				{ get; }	

	public abstract string NumberOfSips			{ get; }	

	public abstract string NextPlayer			{ get; }	

	public abstract string ClickToStart			{ get; }	

	public abstract string StartupMsg			{ get; }	

	/// <summary>
	/// Short titles for the dice outcomes. Each one has a rules_ member that explains it; Category
	/// pairs with rules_CategoryGame.
	/// </summary>
	public abstract string PickATreeman			{ get; }	

	public abstract string Give					{ get; }	

	public abstract string Drink				{ get; }	

	public abstract string Cheers				{ get; }	

	public abstract string ThumbsUp				{ get; }	

	public abstract string Solidarity			{ get; }	

	public abstract string Category				{ get; }	

	public abstract string Skip					{ get; }	

	public abstract string Waterfall			{ get; }	

	public abstract string Toilet				{ get; }	

	public abstract string TreeMan				{ get; }	



	/// <summary>
	/// LeftRightOrAll picks who receives the sips: 1 is the player to the left, 2 the player to the
	/// right, and any other value lets the roller choose. DrinkCount is inserted as given, with no
	/// singular wording.
	/// </summary>
	public abstract string rules_Give			(int DrinkCount, int LeftRightOrAll);

	/// <summary>
	/// Rules that depend on a count are methods and fixed rules are properties. Turning a fixed
	/// rule into a counted one therefore changes the member's kind in both subclasses.
	/// </summary>
	public abstract string rules_Drink			(int DrinkCount);

	public abstract string rules_ThumbsUp		(int DrinkCount);

	public abstract string rules_Cheers			{ get; }	

	public abstract string rules_Solidarity		(int DrinkCount);

	public abstract string rules_CategoryGame	{ get; }	

	public abstract string rules_Toilet			{ get; }	

	public abstract string rules_Skip			{ get; }	

	public abstract string rules_Waterfall		{ get; }	

	public abstract string rules_PickATreeman	{ get; }	

	/// <summary>
	/// A DrinkCount of 1 gets a wording without the number; any other value is written into the
	/// text.
	/// </summary>
	public abstract string rules_TreeMan		(int DrinkCount);		



}



/// <summary>
/// Danish texts, selected by Get only for "DA".
/// </summary>
public class _GameThreeMan_DA : LocalizerThreeMan {

	

	public override string BtnBack				{get{ return "Tilbage";	 }}

	public override string TapToContinue		{get{ return "(tryk for at fortsætte)"; }}

	public override string NumberOfSips			{get{ return "Antal tåre: "; }}

	public override string NextPlayer			{get{ return "Næste spiller! Tryk når du er klar"; }}

	public override string ClickToStart			{get{ return "Tryk her for at starte"; }}

	

	/// <summary>
	/// Explains that the first player to roll a three picks the Træmand, then asks the players to
	/// choose who starts.
	/// </summary>
	public override string StartupMsg			{get{ return "Træmand spilles med to terninger og i skal være mindst tre deltagere. Den første spiller der får en 3'er udvælger 'Træmanden'. Vælg hvem der skal starte og tryk her for at spille."; }}

	public override string PickATreeman			{get{ return "Vælg en træmand!"; }}

	public override string Give					{get{ return "Giv væk!"; }}

	public override string Drink				{get{ return "Drik selv!"; }}

	public override string Cheers				{get{ return "Fællesskål!"; }}

	public override string ThumbsUp				{get{ return "Tommelfinger!"; }}

	public override string Solidarity			{get{ return "Solidaritet!"; }}

	public override string Category				{get{ return "Kategori!"; }}

	public override string Skip					{get{ return "Spring over!"; }}

	public override string Waterfall			{get{ return "Vandfald!"; }}

	public override string Toilet				{get{ return "Toiletbesøg!"; }}

	public override string TreeMan				{get{ return "Træmand!"; }}



	public override string rules_Cheers				{get{ return "Alle drikker! Skål!"; }}

	/// <summary>
	/// The 3-sip penalty is part of the text itself, not a parameter.
	/// </summary>
	public override string rules_CategoryGame		{get{ return "Nævn en kategori, fx bilmærker, fodboldklubber eller pigenavne, og nævn først selv et navn inden for kategorien - herefter skal spillerne på tur nævne et nyt navn, der ikke tidligere er sagt.Første deltager, der ikke kan sige et nyt navn drikker 3 tåre."; }}

	public override string rules_Waterfall			{get{ return "Alle begynder at drikke uden pause. Man må først stoppe med at drikke når spilleren til højre stopper (startende med dig)."; }}

	public override string rules_Skip				{get{ return "Der sker intet denne runde."; }}

	public override string rules_Toilet				{get{ return "Du har fået retten til et toiletbesøg eller en rygepause."; }}

	public override string rules_PickATreeman		{get{ return "Udvælg hvem der skal være spillets første træmand! Mens denne spiller er træmand skal han/hun drikke hvis en af terningerne viser 3, eller begge giver 3 tilsammen."; }}



	/// <summary>
	/// With 1 the sentence leaves out the number. For example, 2 gives "Træmanden drikker 2 tåre!"
	/// followed by what to do when the roller is the Træmand.
	/// </summary>
	public override string rules_TreeMan(int DrinkCount){

		if(DrinkCount == 1){
			return "Træmanden drikker tår! Hvis du SELV er træmanden, skal du i stedet udnævne en anden spiller som træmand.";
		}else{
			return "Træmanden drikker "+DrinkCount+" tåre! Hvis du SELV er træmanden, skal du i stedet udnævne en anden spiller som træmand.";
		}

	}



	/// <summary>
	/// Example: (2, 1) gives "Giv 2 tåre til spilleren til venstre!" and (2, 2) gives the same
	/// sentence for the right. (2, 0) or (2, 3) gives the free-choice sentence.
	/// </summary>
	public override string rules_Give(int DrinkCount, int LeftRightOrAll){

		if(LeftRightOrAll == 1){
			return "Giv "+DrinkCount+" tåre til spilleren til venstre!";
		}else if(LeftRightOrAll == 2){
			return "Giv "+DrinkCount+" tåre til spilleren til højre!";
		}else{
			return "Giv "+DrinkCount+" tåre ud, til en spiller efter frit valg!";
		}

	}



	/// <summary>
	/// Only the closing sentence changes with the count: 1 gives "1 tår", any other value "N tåre".
	/// </summary>
	public override string rules_ThumbsUp(int DrinkCount){

		if(DrinkCount == 1){
			return "På et vilkårligt tidspunkt i løbet af spillet, må du nu placere din tommelfinger på bordkanten! De andre spiller skal herefter hurtigst muligt selv placere deres tommelfinger på bordet. Sidste spiller med tommelfingeren drikker 1 tår.";
		}else{
			return "På et vilkårligt tidspunkt i løbet af spillet, må du nu placere din tommelfinger på bordkanten! De andre spiller skal herefter hurtigst muligt selv placere deres tommelfinger på bordet. Sidste spiller med tommelfingeren drikker "+DrinkCount+" tåre.";
		}

	}	



	/// <summary>
	/// Same singular/plural split as rules_ThumbsUp. The doubling for the Træmand is stated in the
	/// text; DrinkCount itself is not doubled.
	/// </summary>
	public override string rules_Drink(int DrinkCount){

		if(DrinkCount == 1){
			return "Du skal selv drikke 1 tår! Hvis du er træmanden, skal du drikke dobbelt!";
		}else{
			return "Du skal selv drikke "+DrinkCount+" tåre! Hvis du er træmanden, skal du drikke dobbelt!";
		}	

	}



	/// <summary>
	/// There is no singular case here, so 1 gives "Fordel 1 tåre".
	/// </summary>
	public override string rules_Solidarity(int DrinkCount){

		return "Fordel "+DrinkCount+" tåre mellem en eller flere spillere!";

	}



}





/// <summary>
/// English texts, used for every code except "DA".
/// </summary>
public class _GameThreeMan_EN : LocalizerThreeMan {

	

	public override string BtnBack				{get{ return "Back";	 }}

	public override string TapToContinue		{get{ return "(tap here to continue)"; }}

	public override string NumberOfSips			{get{ return "Number of sips: "; }}

	public override string NextPlayer			{get{ return "Next player! Tap when ready."; }}

	public override string ClickToStart			{get{ return "Tap to roll the dice"; }}



	public override string StartupMsg			{get{ return "Three Man is played with two dice and you have to be at least three players. The first to get a three chooses who is the Three Man and the game begins. Choose who starts and tap here to begin the game."; }}

	/// <summary>
	/// PickATreeman and TreeMan return the same English title, so the two outcomes differ only in
	/// their rules_ texts.
	/// </summary>
	public override string PickATreeman			{get{ return "Three Man!"; }}



	public override string Give					{get{ return "Give away!"; }}

	public override string Drink				{get{ return "Drink!"; }}

	public override string Cheers				{get{ return "Cheers!"; }}

	public override string ThumbsUp				{get{ return "Thumbs up!"; }}

	public override string Solidarity			{get{ return "Solidarity!"; }}

	public override string Category				{get{ return "Category!"; }}

	public override string Skip					{get{ return "Skip turn!"; }}

	public override string Waterfall			{get{ return "Waterfall!"; }}

	public override string Toilet				{get{ return "Toilet break!"; }}

	public override string TreeMan				{get{ return "Three Man!"; }}



	public override string rules_Cheers				{get{ return "Everybody drinks! Cheers!"; }}

	public override string rules_CategoryGame		{get{ return "Select a category, for example football teams or famous actresses, and say a name in this category - everyone then take turns naming another name, that hasn't been said yet. The first player who can't name someone/something or repeats something already said takes 3 sips."; }}

	public override string rules_Waterfall			{get{ return "Everybody starts drinking. You can't stop until the player to your right stops (the player who rolled the dice is first allowed to stop)."; }}

	public override string rules_Skip				{get{ return "Nothing happens this time."; }}

	public override string rules_Toilet				{get{ return "You have the right to visit the toilet or go for a smoke."; }}

	public override string rules_PickATreeman		{get{ return "Pick the first player to be the Three Man! While this player is the Three Man he/she has to drink whenever one of the dice shows 3, or if both adds up to three."; }}



	/// <summary>
	/// 1 gives "The Three Man drinks a sip!" and 4 gives "The Three Man drinks 4 sips!". The rest
	/// of the sentence is identical in both branches.
	/// </summary>
	public override string rules_TreeMan(int DrinkCount){

		if(DrinkCount == 1){
			return "The Three Man drinks a sip! If YOU are the Three Man, select a new Three Man instead.";
		}else{
			return "The Three Man drinks "+DrinkCount+" sips! If YOU are the Three Man, select a new Three Man instead.";
		}

	}



	/// <summary>
	/// Same direction codes as the Danish version: 1 is left, 2 is right, and anything else is the
	/// roller's choice. For example, (3, 2) gives "Give 3 sips to the player to your right."
	/// </summary>
	public override string rules_Give(int DrinkCount, int LeftRightOrAll){

		if(LeftRightOrAll == 1){
			return "Give "+DrinkCount+" sips to the player to your left.";
		}else if(LeftRightOrAll == 2){
			return "Give "+DrinkCount+" sips to the player to your right.";
		}else{
			return "Give "+DrinkCount+" sips to a player of your choosing!";
		}

	}



	/// <summary>
	/// Only the final count differs between branches: "1 sip" versus "N sips".
	/// </summary>
	public override string rules_ThumbsUp(int DrinkCount){

		if(DrinkCount == 1){
			return "At any moment in the game, you can place your thumb on the table counter. Every other player has to place their thumb on the counter as fast as possible. Last one to place their thumb, has to drink 1 sip.";
		}else{
			return "At any moment in the game, you can place your thumb on the table counter. Every other player has to place their thumb on the counter as fast as possible. Last one to place their thumb, has to drink "+DrinkCount+" sips.";
		}

	}	



	/// <summary>
	/// DrinkCount is the base amount. The text tells the Three Man to double it; the method does
	/// not change the number.
	/// </summary>
	public override string rules_Drink(int DrinkCount){

		if(DrinkCount == 1){
			return "You have to drink 1 sip. If you are the Three Man, drink double!";
		}else{
			return "You have to drink "+DrinkCount+" sips. If you are the Three Man, drink double!";
		}	

	}



	/// <summary>
	/// Always plural, so a count of 1 gives "Distribute 1 sips".
	/// </summary>
	public override string rules_Solidarity(int DrinkCount){

		return "Distribute "+DrinkCount+" sips between one or more players!";

	}



}
