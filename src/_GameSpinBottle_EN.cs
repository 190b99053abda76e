/*
 * Supplies the English wording for Spin the Bottle. The localizer also returns it for every
 * language code except DA, including DE, SV, NO, FO and unknown codes. Each property returns a
 * fixed string or a newly built list, and no state is kept between reads.
 */
using System.Collections.Generic;

public class _GameSpinBottle_EN : LocalizerSpinTheBottle
{
    public override string BtnBack { get { return "Back"; } }

    /// <summary>
    /// Labels for the two sides of the game; the Danish class uses Sandhed and Konsekvens for the
    /// same pair.
    /// </summary>
    public override string Truth { get { return "Truth"; } }

    public override string Dare { get { return "Dare"; } }

    public override string TapToContinue { get { return "(tap here to continue)"; } }

    /// <summary>
    /// The trailing colon and space let a number follow directly; appending 4 yields "Number of
    /// sips: 4".
    /// </summary>
    public override string NumberOfSips { get { return "Number of sips: "; } }

    public override string NextPlayer { get { return "Next player! Tap when ready."; } }

    /// <summary>
    /// The eighth dare opens with this same phrase and then adds the instruction to empty the
    /// drink.
    /// </summary>
    public override string BottomsUp { get { return "Bottoms up!"; } }

    public override string ClickToStart { get { return "Tap the screen to start the game"; } }

    /// <summary>
    /// Puts both choices in one question; the two answers are labelled by OwnRules and BuiltIn
    /// below.
    /// </summary>
    public override string StartupMsg { get { return "Do you wish to play with the built in truth and dare questions, or do you want to make up your own rules?"; } }

    public override string OwnRules { get { return "Own rules"; } }

    /// <summary>
    /// Label for the answer that uses the Questions and Dares lists below rather than the players'
    /// own rules.
    /// </summary>
    public override string BuiltIn { get { return "Built in"; } }

    /// <summary>
    /// A new list is built on each read, so every caller owns its copy and edits never reach later
    /// reads. It holds 31 questions, and the eighth and ninth ask separately about walking into a
    /// wall and into a parked car. The Danish list has one parked-car question at the eighth
    /// position, so from there on the same index does not always name the same question in both
    /// languages.
    /// </summary>
    public override List<string> Questions { get { return new List<string>()
                                                                            {
                                                                             "What was the last thing you searched for on your phone?",
                                                                             "Have you ever farted in an elevator?",
                                                                             "Have you ever flashed someone?",
                                                                             "Have you ever had a crush on a person at least 10 years older than you?",
                                                                             "Have you ever had a crush on a friends girlfriend/boyfriend?",
                                                                             "What would you do, if you could switch genders for a day?",
                                                                             "What is your worst habit?",
                                                                             "Have you ever walked into a wall?",
                                                                             "Have you ever walked into a parked car?",
                                                                             "Do you sing in the shower?",
                                                                             "Have you ever peed yourself?",
                                                                             "What has been your most embarrassing moment in public?",
                                                                             "You’ve just taken a dump in a public restroom, then you realize there is no toilet paper. What do you do?",
                                                                             "Have you ever walked in on your parents doing it?",
                                                                             "What children’s movie could you watch over and over again?",
                                                                             "If you had to make out with any Disney character, who would it be?",
                                                                             "What app on your phone do you waste the most time on?",
                                                                             "Have you ever wanted to be a cheerleader?",
                                                                             "If you were home by yourself all day, what would you do?",
                                                                             "Have you ever eaten something off the floor?",
                                                                             "Who was your last 'butt-dial'?",
                                                                             "What celebrity would you most like to meet?",
                                                                             "Have you ever pooped your pants?",
                                                                             "If you were invisible, what would you do?",
                                                                             "What is more sexy? Mullets or Mutton Chops?",
                                                                             "Who would you most like to be stuck on an island with?",
                                                                             "Baseball or Football?",
                                                                             "What makes you feel uncomfortable?",
                                                                             "Who is your current crush?",
                                                                             "Are there someone in your life, you pretend to like, and if so, who?",
                                                                             "Have you ever stalked someone on Facebook?"
                                                                            }; } }

    /// <summary>
    /// 14 dares, a new list on each read, in the same order as the Danish list. The tenth and
    /// thirteenth entries are both the 3-sip drink dare. Entries such as the sixth (5 sips) and the
    /// eleventh (4 sips for touching the floor) carry their sip counts in the text itself.
    /// </summary>
    public override List<string> Dares { get { return new List<string>()
                                                                            {
                                                                             "Stand up and do your best impersonation of the person on your right.",
                                                                             "Describe what the sky looks like without using the words blue or white.",
                                                                             "Sing the chorus of your favorite song.",
                                                                             "Make up a song about the host of the party.",
                                                                             "Exchange shirts with the person to your left and wear it for the remainder of the game.",
                                                                             "Take 5 sips of your beer / drink!",
                                                                             "Be silent and say nothing from now until your next turn.",
                                                                             "Bottoms up! Empty your beer / drink!",
                                                                             "Describe in detail what your last bathroom experience was like.",
                                                                             "Take 3 sips of your beer / drink!",
                                                                             "For the rest of the game, the floor is lava. Find other ways to move without touching the floor. Touch the floor, drink 4 sips.",
                                                                             "Everyone must refer to you as 'Commander Deepthroat' for the rest of the game. If they do not, they must drink (2 sips)!",
                                                                             "Take 3 sips of your beer / drink!",
                                                                             "Until your next turn, you have to drink everytime some else drinks."
                                                                            }; } }
}
