/*
 * Supplies the Danish wheel texts: a short label for each wheel outcome plus a rule text for it.
 * Fixed outcomes return constant strings. The give, give/take and drink rules build their sentence
 * from counts passed in, and the category rule picks one of eleven categories at random on each
 * read.
 */
using UnityEngine;

public class _GameSpinTheWheel_DA : LocalizerSpinTheWheel
{
    public override string BtnBack { get { return "Tilbage"; } }

    public override string TapToContinue { get { return "(tryk for at fortsætte)"; } }

    public override string Give { get { return "Giv"; } }

    public override string GiveTake { get { return "Giv/Tag"; } }

    public override string Drink { get { return "Drik"; } }

    public override string Copycat { get { return "Kopi"; } }

    public override string Cheers { get { return "FÆLLESSKÅL"; } }

    public override string RuleGame { get { return "Regel"; } }

    public override string CategoryGame { get { return "Kategori"; } }

    public override string Unlucky { get { return "Uheldig"; } }

    public override string Skip { get { return "Spring over"; } }

    public override string BottomsUp { get { return "Bund"; } }

    public override string rules_Copycat { get { return "Du skal følge samme regel som den næste spiller. (Hvis eksempelvis den næste skal drikke 5 tåre, så skal du også)"; } }

    public override string rules_Cheers { get { return "Alle drikker!"; } }

    public override string rules_RuleGame { get { return "Lav en regel alle skal følge resten af spillet. Hvis nogen bryder reglen, skal de drikke 2 tåre. (Eksempel på en regel: Alle skal drikke med venstre hånd)"; } }

    /// <summary>
    /// Goes through SetCategory on every read, so two reads can give different categories; read it
    /// once and keep the result if the same text must be shown again.
    /// </summary>
    public override string rules_CategoryGame { get { return SetCategory(); } }

    public override string rules_Unlucky { get { return "Alle, udover dig, drikker 3 tåre!"; } }

    public override string rules_Skip { get { return "Du kan slappe af denne omgang."; } }

    public override string rules_BottomsUp { get { return "Du skal bunde din øl / drink!"; } }

    /// <summary>
    /// Example: DrinkCount 3 with LeftRightOrAll 2 gives "Giv 3 tåre til personen til højre!"; the
    /// values 0 and 3 both reach the free-choice branch.
    /// </summary>
    public override string rules_Give(int DrinkCount, int LeftRightOrAll)
    {
        if (LeftRightOrAll == 1) return "Giv " + DrinkCount + " tåre til personen til venstre!";
        else if (LeftRightOrAll == 2) return "Giv " + DrinkCount + " tåre til personen til højre!";
        else return "Giv " + DrinkCount + " tåre ud, til en person efter frit valg!";
    }

    /// <summary>
    /// Singular tår is used only for a count of exactly 1, so GiveCount 2 with DrinkCount 1 gives
    /// "Giv 2 tåre til en person efter frit valg. Drik selv 1 tår."
    /// </summary>
    public override string rules_GiveTake(int DrinkCount, int GiveCount)
    {
        string Give = "";
        if (GiveCount == 1) Give = "Giv 1 tår til en person efter frit valg.";
        else Give = "Giv " + GiveCount + " tåre til en person efter frit valg.";

        string Drink = "";
        if (DrinkCount == 1) Drink = "Drik selv 1 tår.";
        else Drink = "Drik selv " + DrinkCount + " tåre.";

        return Give + " " + Drink;
    }

    /// <summary>
    /// Any count above 9 switches to a bottoms-up line, so 10 and 50 read the same; 1 uses the
    /// singular, and 0 or negative values fall into the numeric branch.
    /// </summary>
    public override string rules_Drink(int DrinkCount)
    {
        if (DrinkCount == 1) return "Drik selv 1 tår!";
        else if (DrinkCount > 9) return "Du bunder din øl / drink!";
        else return "Du skal selv drikke " + DrinkCount + " tåre!";
    }

    private string SetCategory()
    {
        // [pn] is replaced first with the kind of item to name, then string.Format puts the
        // category into {0}; the rule has no other braces, so Format expands nothing else.
        string rule = "Skiftevis - startende med dig - skal i nævne [pn] indenfor kategorien {0}. Den der ikke kan finde på [pn], skal drikke 3 tåre.";

        // Integer Random.Range excludes its upper bound, so this draws 0 to 10, one value per
        // case; default shares case 0 and only matters if the range changes.
        switch (Random.Range(0, 11))
        {
            default:
            case 0: return string.Format(rule.Replace("[pn]", "et mærke"), "bilmærker");
            case 1: return string.Format(rule.Replace("[pn]", "et band"), "danske rockbands");
            case 2: return string.Format(rule.Replace("[pn]", "et mærke"), "tøjmærker");
            case 3: return string.Format(rule.Replace("[pn]", "et mærke"), "ølmærker");
            case 4: return string.Format(rule.Replace("[pn]", "et mærke"), "whisky-mærker");
            case 5: return string.Format(rule.Replace("[pn]", "en filmtitel"), "Johnny Depp film");
            case 6: return string.Format(rule.Replace("[pn]", "et navn"), "superhelte");
            case 7: return string.Format(rule.Replace("[pn]", "et band"), "metal bands");
            case 8: return string.Format(rule.Replace("[pn]", "en sanger"), "amerikanske rock sangere");
            case 9: return string.Format(rule.Replace("[pn]", "en filmtitel"), "Steven Spielberg film");
            case 10: return string.Format(rule.Replace("[pn]", "en skuespiller"), "danske skuespillere i amerikanske film/tv");
        }
    }

}
