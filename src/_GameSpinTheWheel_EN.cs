/*
 * Supplies the English wheel texts, which the localizer also returns for every language code other
 * than DA. Outcome labels and most rules are fixed strings. The give, give/take and drink rules
 * are built from counts, and the category rule draws one of twelve categories at random on each
 * read.
 */
using UnityEngine;

public class _GameSpinTheWheel_EN : LocalizerSpinTheWheel
{
    public override string BtnBack { get { return "Back"; } }

    public override string TapToContinue { get { return "(tap to continue)"; } }

    public override string Give { get { return "Give"; } }

    public override string GiveTake { get { return "Give/Take"; } }

    public override string Drink { get { return "Drink"; } }

    public override string Copycat { get { return "Copycat"; } }

    public override string Cheers { get { return "CHEERS"; } }

    public override string RuleGame { get { return "Rule"; } }

    public override string CategoryGame { get { return "Category"; } }

    public override string Unlucky { get { return "Unlucky"; } }

    public override string Skip { get { return "Skip turn"; } }

    public override string BottomsUp { get { return "Bottoms up"; } }

    public override string rules_Copycat { get { return "You have to follow the same rule as the next player. If for example the next player has to drink 5 sips, you too have to drink."; } }

    public override string rules_Cheers { get { return "Everybody cheers and drinks!"; } }

    public override string rules_RuleGame { get { return "Make a rule everyone has to follow for the rest of the game. If anyone breaks the rule, they have to take two sips. (Example of a rule: Everyone must always drink with their left hand)"; } }

    /// <summary>
    /// Evaluated anew on each read through SetCategory, so successive reads may name different
    /// categories.
    /// </summary>
    public override string rules_CategoryGame { get { return SetCategory(); } }

    public override string rules_Unlucky { get { return "Everyone except you takes 3 sips!"; } }

    public override string rules_Skip { get { return "You can relax this round."; } }

    public override string rules_BottomsUp { get { return "Bottoms up! Drink whats left of your beer / drink!"; } }

    /// <summary>
    /// Example: DrinkCount 2 with LeftRightOrAll 1 yields "Give 2 sips to the person to your
    /// left!"; any value besides 1 or 2 leaves the choice to the player.
    /// </summary>
    public override string rules_Give(int DrinkCount, int LeftRightOrAll)
    {
        if (LeftRightOrAll == 1) return "Give " + DrinkCount + " sips to the person to your left!";
        else if (LeftRightOrAll == 2) return "Give " + DrinkCount + " sips to the person to your right!";
        else return "Give " + DrinkCount + " sips to someone else!";
    }

    /// <summary>
    /// Each half switches to singular wording only at exactly 1, so GiveCount 1 with DrinkCount 3
    /// yields "Give 1 sip to someone else. You drink 3 sips."
    /// </summary>
    public override string rules_GiveTake(int DrinkCount, int GiveCount)
    {
        string Give = "";
        if (GiveCount == 1) Give = "Give 1 sip to someone else.";
        else Give = "Give " + GiveCount + " sips to someone else.";

        string Drink = "";
        if (DrinkCount == 1) Drink = "You drink 1 sip.";
        else Drink = "You drink " + DrinkCount + " sips.";

        return Give + " " + Drink;
    }

    /// <summary>
    /// Above 9 the text equals rules_BottomsUp, so a count of 10 or more reads as a full
    /// bottoms-up; 1 is singular and every other value is printed as a number.
    /// </summary>
    public override string rules_Drink(int DrinkCount)
    {
        if (DrinkCount == 1) return "You have to take 1 sip!";
        else if (DrinkCount > 9) return "Bottoms up! Drink whats left of your beer / drink!";
        else return "You have to take " + DrinkCount + " sips!";
    }

    string SetCategory()
    {
        // Uses the same two-step fill as the Danish version: [pn] is swapped for the item kind in
        // all three places, then string.Format puts the category into {0}. For example, case 7
        // gives "...name a band in the category metal bands...".
        string rule = "Starting with you and going clockwise, name [pn] in the category {0}. When someone can't name [pn] or repeats [pn] already mentioned, he/she takes 3 sips and the game ends.";

        // The exclusive upper bound of integer Random.Range gives 0 to 11, one value per case; the
        // Danish version draws 0 to 10 because it lists one category fewer.
        switch (Random.Range(0, 12))
        {
            default:
            case 0: return string.Format(rule.Replace("[pn]", "a brand"), "cars");
            case 1: return string.Format(rule.Replace("[pn]", "a character"), "Simpson characters");
            case 2: return string.Format(rule.Replace("[pn]", "a brand"), "clothing");
            case 3: return string.Format(rule.Replace("[pn]", "a brand"), "beers");
            case 4: return string.Format(rule.Replace("[pn]", "a brand"), "whisky");
            case 5: return string.Format(rule.Replace("[pn]", "a movie title"), "Johnny Depp movies");
            case 6: return string.Format(rule.Replace("[pn]", "a character"), "superheroes");
            case 7: return string.Format(rule.Replace("[pn]", "a band"), "metal bands");
            case 8: return string.Format(rule.Replace("[pn]", "a singer"), "female rock singers");
            case 9: return string.Format(rule.Replace("[pn]", "a movie title"), "Steven Spielberg movies");
            case 10: return string.Format(rule.Replace("[pn]", "an actor"), "british actors in american movies/television");
            case 11: return string.Format(rule.Replace("[pn]", "a person"), "famous painters");
        }
    }
}
