/*
 * Supplies the Danish wording for Spin the Bottle. Every property returns a fixed string, and the
 * two list properties return the built-in truth questions and dares. No state is kept, so the
 * localizer can create a new instance whenever the language code changes.
 */
using System.Collections.Generic;

/// <summary>
/// LocalizerSpinTheBottle.Get builds this class only for the code DA, so it is the one non-English
/// bottle text set.
/// </summary>
public class _GameSpinBottle_DA : LocalizerSpinTheBottle
{
    /// <summary>
    /// Same wording as the Danish wheel's back label, so both games read alike.
    /// </summary>
    public override string BtnBack { get { return "Tilbage"; } }

    public override string Truth { get { return "Sandhed"; } }

    public override string Dare { get { return "Konsekvens"; } }

    public override string TapToContinue { get { return "(tryk for at fortsætte)"; } }

    /// <summary>
    /// Ends in a colon and a space so a sip count can follow directly; appending 3 gives "Antal
    /// tåre: 3".
    /// </summary>
    public override string NumberOfSips { get { return "Antal tåre: "; } }

    public override string NextPlayer { get { return "Næste spiller! Tryk når du er klar"; } }

    /// <summary>
    /// Short form of the call; the eighth dare below opens with the same word and then adds the
    /// instruction to empty the drink.
    /// </summary>
    public override string BottomsUp { get { return "Bund!"; } }

    public override string ClickToStart { get { return "Tryk her for at starte spillet"; } }

    /// <summary>
    /// Asks whether to play with the built-in questions or to make up own rules. OwnRules and
    /// BuiltIn below are the labels for those two answers.
    /// </summary>
    public override string StartupMsg { get { return "Vil du spille med de indbyggede regler og spørgsmål, eller lave dine egne?"; } }

    /// <summary>
    /// Label for the answer that sets aside the Questions and Dares lists in favour of the players'
    /// own rules.
    /// </summary>
    public override string OwnRules { get { return "Egne regler"; } }

    public override string BuiltIn { get { return "Indbyggede"; } }

    /// <summary>
    /// A fresh list is built on every read, so a caller can remove or shuffle entries without
    /// affecting the next read. It holds 31 questions, as does the English list, but the same index
    /// does not always name the same question. The eighth entry here asks about walking or cycling
    /// into a parked car, while the English list asks about walking into a wall at that position
    /// and about the car at the ninth.
    /// </summary>
    public override List<string> Questions { get { return new List<string>()
                                                                            {
                                                                             "Hvad var det sidste du søgte efter på internettet?",
                                                                             "Har du nogensinde pruttet i en elevator?",
                                                                             "Har du flashet nogen?",
                                                                             "Har du været vild med en person der var mere end 10 år ældre end dig?",
                                                                             "Har du nogensinde været forelsket i en vens kæreste?",
                                                                             "Hvad ville du gøre hvis du kunne skifte køn i en enkelt dag?",
                                                                             "Hvad er din værste vane?",
                                                                             "Har du nogensinde gået eller cyklet ind i en parkeret bil?",
                                                                             "Er du nogensinde blevet taget i at onanere?",
                                                                             "Synger du under bruseren?",
                                                                             "Har du nogensinde tisset i bukserne?",
                                                                             "Hvad er det mest pinlige du har oplevet offentligt?",
                                                                             "Du sidder og skider på et offentligt toilet, og du indser pludselig at der ikke er noget toilet papir. Hvad gør du?",
                                                                             "Har du nogensinde set dine forældre have sex?",
                                                                             "Hvilken børnefilm ville du kunne se igen og igen?",
                                                                             "Hvis du skulle snave med en Disney figur, hvem skulle det så være?",
                                                                             "Hvilken app på din telefon, spilder du mest tid på?",
                                                                             "Har du nogensinde gerne ville være cheerleader?",
                                                                             "Hvad gør du, når du er alene hjemme en hel dag?",
                                                                             "Har du nogensinde spist noget der har været på gulvet?",
                                                                             "Hvem er den sidste du har ringet til ved et uheld?",
                                                                             "Hvilken berømthed ville du allerhelst møde og hvorfor?",
                                                                             "Har du nogensinde skidt i bukserne?",
                                                                             "Hvis du var usynlig, hvad ville du så gøre?",
                                                                             "Hvad er mest sexet? Svenskerhår eller buskede bakkenbarter?",
                                                                             "Hvis du strandede på øde ø, hvem ville du så helst have med?",
                                                                             "Håndbold eller fodbold?",
                                                                             "Hvad får dig til at føle dig allermest utilpas?",
                                                                             "Hvem er du forelsket i lige nu?",
                                                                             "Er der nogen du kender, som du lader som om du kan lide? Hvis ja, hvem?",
                                                                             "Har du nogensinde 'stalket' nogen på Facebook?"
                                                                            }; } }

    /// <summary>
    /// Also a new list on each read, holding 14 dares in the same order as the English set, so
    /// index n names the same dare in both languages. Several entries state their own sip counts
    /// (5, 3, 4, 2) in the text rather than using NumberOfSips. The 3-sip drink dare sits at both
    /// the tenth and the thirteenth positions, so it makes up 2 of the 14 entries.
    /// </summary>
    public override List<string> Dares { get { return new List<string>()
                                                                            {
                                                                             "Rejs dig op og lav din bedste imitation af personen til højre for dig.",
                                                                             "Beskriv hvordan himlen ser ud på en forårsdag, uden at bruge ordene 'blå' eller 'hvid'.",
                                                                             "Syng omkvædet til din yndlingssang",
                                                                             "Find på en sang om festens vært.",
                                                                             "Byt trøje med personen til venstre og behold den på resten af spillet.",
                                                                             "Drik 5 tåre af din øl / drink!",
                                                                             "Du må ikke sige noget før din næste tur.",
                                                                             "Bund! Tøm din øl / drink!",
                                                                             "Beskriv i detaljer hvordan dit seneste toiletbesøg var.",
                                                                             "Drik 3 tåre af din øl / drink!",
                                                                             "I resten af spillet, er jorden giftig! Du må finde andre måder at komme rundt på. Rører du jorden, skal du drikke 4 tåre.",
                                                                             "Alle skal tiltale dig Kaptajn Svedplet i resten af spillet. Gør de ikke det, skal de drikke (2 tåre)!",
                                                                             "Drink 3 tåre af din øl / drink!",
                                                                             "Indtil det er din tur igen, skal du drikke hver gang de andre deltagere drikker."
                                                                            }; } }
}
