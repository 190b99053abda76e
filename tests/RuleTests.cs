/*
 * Pins down the rules beneath the jobs: Over or Under scoring, the end of the deck and reach of
 * the shuffle, Three Man's rolls, the rate-panel count, the ad wait's time scale, counted texts in
 * two languages, roulette headers, prompt pools without repeats, the bold language button and
 * sound gating. Faces fills the whole OverUnder deck with one face, so the next card drawn is
 * known; Deal and Guess use it to script exact hands. The preference store and time scale are
 * static, so a test that changes them sets them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// All 52 entries hold one sprite, so whichever card is drawn next shows the given face; only
    /// its name is set.
    /// </summary>
    static void Faces(string face)
    {
        Host.Script<OverUnder>().cardFace = Enumerable.Repeat(new Sprite { name = face }, 52).ToArray();
    }

    /// <summary>
    /// Faces must be set after Open, which builds a new scene, and before Start draws the first
    /// card.
    /// </summary>
    static CardHandler Deal(string first)
    {
        CardHandler game = Play.Open<CardHandler>("OverUnder");
        Faces(first);
        Play.Tap(game.StartClicked);
        return game;
    }

    static void Guess(CardHandler game, string face, bool over)
    {
        Faces(face);
        Play.Tap(() => game.CardClicked(over));
    }

    [Fact]
    public void OverUnderScoresEachGuessAgainstTheCardShown()
    {
        // 5 then 5 is a draw, and a draw keeps the turn going. 5 then ace, guessed under, is
        // right, so an ace ranks low. Each scored guess adds a sip: 2 after the first, 4 after the
        // third, when pass-on is offered.
        CardHandler game = Deal("5_of_clubs");
        Guess(game, "5_of_hearts", false);
        Assert.Equal("Draw!", game.txtWinMessage.text);
        Assert.Equal("Number of sips: 2", game.txtNumberOfDrinks.text);
        Guess(game, "ace_of_hearts", false);
        Assert.Equal("Correct!", game.txtWinMessage.text);
        Guess(game, "2_of_hearts", true);
        Assert.Equal("Number of sips: 4", game.txtNumberOfDrinks.text);
        Assert.True(game.bSendOn.gameObject.activeSelf);

        // Start after pass-on draws no card: one card for Start and three guesses leave 48 before
        // and after it.
        Play.Tap(game.NextPlayer);
        Assert.Equal("Next player! Tap when ready.", game.txtSplash.text);
        Assert.False(game.bSendOn.gameObject.activeSelf);
        Play.Tap(game.StartClicked);
        Assert.Equal("Cards left: 48", game.txtCounter.text);
        Assert.True(game.bOver.gameObject.activeSelf);

        // The previous card is still the 2 from the last Guess. Two right guesses turn the sips
        // text into "Bottoms up!"; then a king guessed under the 4 loses, the splash shows the
        // bottoms-up loss, the sips reset to 1 and only Start is offered.
        Guess(game, "9_of_clubs", true);
        Guess(game, "4_of_clubs", false);
        Assert.Equal("Bottoms up!", game.txtNumberOfDrinks.text);
        Guess(game, "king_of_clubs", false);
        Assert.Equal("Incorrect!", game.txtWinMessage.text);
        Assert.Equal("You lost! Bottoms up! (tap to continue game)", game.txtSplash.text);
        Assert.Equal("Number of sips: 1", game.txtNumberOfDrinks.text);
        Assert.True(game.bStart.gameObject.activeSelf);
        Assert.False(game.bOver.gameObject.activeSelf);

        // Start after a loss draws no card either, so 45 stay; losing next at 1 sip gives the
        // singular text.
        Play.Tap(game.StartClicked);
        Assert.Equal("Cards left: 45", game.txtCounter.text);
        Guess(game, "3_of_clubs", true);
        Assert.Equal("You lost! Drink 1 sip! (tap to continue game)", game.txtSplash.text);
    }

    /// <summary>
    /// A same-rank card is a draw, which never ends the turn, so 51 guesses use up the rest of the
    /// deck.
    /// </summary>
    [Fact]
    public void OverUnderEndsWhenTheDeckIsEmpty()
    {
        CardHandler game = Deal("5_of_clubs");
        for (int card = 0; card < 51; card++)
            Guess(game, "5_of_hearts", true);
        Assert.Equal("Cards left: 0", game.txtCounter.text);
        Assert.Equal("The game is over! (tap to play again)", game.txtSplash.text);

        // A guess on an empty deck changes nothing and only Start is offered; Start then deals a
        // fresh deck, leaving 51.
        Play.Tap(() => game.CardClicked(true));
        Assert.Equal("Cards left: 0", game.txtCounter.text);
        Assert.True(game.bStart.gameObject.activeSelf);
        Assert.False(game.bUnder.gameObject.activeSelf);
        Assert.False(game.bOver.gameObject.activeSelf);
        Play.Tap(game.StartClicked);
        Assert.Equal("Cards left: 51", game.txtCounter.text);
    }

    /// <summary>
    /// Over 600 deals all 52 faces must come up, so the shuffle reaches the whole deck; the set
    /// counts each face once however often it is dealt.
    /// </summary>
    [Fact]
    public void OverUnderDealsEveryFaceOfTheDeck()
    {
        CardHandler game = Play.Open<CardHandler>("OverUnder");
        HashSet<string> dealt = new HashSet<string>();
        for (int deal = 0; deal < 600; deal++)
        {
            if (deal == 0 || game.txtCounter.text == "Cards left: 0")
            {
                Play.Tap(game.StartClicked);
                Play.Tap(game.StartClicked);
            }
            else
                Play.Tap(() => game.CardClicked(true));
            dealt.Add(game.Card1.sprite.name);
        }
        Assert.Equal(52, dealt.Count);
    }

    [Fact]
    public void ThreeManIsPickedByTheFirstThreeThenEachTotalHasItsRule()
    {
        ThreeMan game = Play.Open<ThreeMan>("ThreeMan");
        LocalizerThreeMan text = LocalizerThreeMan.Get;
        // The expected first line for each total, built with the counts the game uses; a total of
        // 7, for instance, gives rules_Give(3, 1).
        var rules = new Dictionary<int, string>
        {
            [3] = text.rules_TreeMan(2), [4] = text.rules_Solidarity(4), [5] = text.rules_Cheers,
            [6] = text.rules_CategoryGame, [7] = text.rules_Give(3, 1), [8] = text.rules_ThumbsUp(3),
            [9] = text.rules_Give(3, 2), [10] = text.rules_Drink(2), [11] = text.rules_Waterfall, [12] = text.rules_Toilet,
        };
        Play.Tap(game.StartTheGame);
        bool picked = false;
        var rolls = new HashSet<(int, int)>();
        for (int roll = 0; roll < 300; roll++)
        {
            Play.Tap(game.RollTheDice);
            // The dice sprites are named by their face numbers, so the faces are parsed back from
            // the names.
            int a = int.Parse(game.small1.sprite.name), b = int.Parse(game.small2.sprite.name), total = a + b;
            // A three counts if either die shows 3 or the total is 3, that is, 1 and 2.
            bool three = a == 3 || b == 3 || total == 3;
            // Until a Three Man is picked, a roll only says pick or skip; the first roll with a
            // three ends that phase.
            if (!picked)
            {
                Assert.StartsWith(three ? text.rules_PickATreeman : text.rules_Skip, game.txtMessage.text);
                picked = three;
                continue;
            }
            rolls.Add((Math.Min(a, b), Math.Max(a, b)));
            // Doubles other than double six give away half the total to someone else, so 2 and 2
            // expects rules_Give(2, 3); double six takes rules[12].
            bool halved = a == b && total != 12;
            Assert.StartsWith(halved ? text.rules_Give(total / 2, 3) : rules[total], game.txtMessage.text);
            // A three adds the Three Man rule, 4 sips when the total is 6 (3 and 3) and 2
            // otherwise, and that rule must be absent without a three.
            Assert.Equal(three, game.txtMessage.text.Contains(text.rules_TreeMan(total == 6 ? 4 : 2)));
        }
        // Assert.Subset checks that the second set lies within the first, so the seeded rolls must
        // include each of these pairs.
        Assert.Subset(rolls, new HashSet<(int, int)> { (1, 2), (2, 2), (3, 3), (3, 5), (6, 6) });
    }

    /// <summary>
    /// CheckRatePop is true on every fourth call; after Later it counts afresh from zero, and after
    /// Dismiss it stays false for all eight checks here.
    /// </summary>
    [Fact]
    public void RatePanelComesOnTheFourthCheckUntilRatedAndLaterCountsAgain()
    {
        Play.Open<ThreeMan>("ThreeMan");
        RateGame rate = Host.Script<RateGame>();
        bool[] Checks(int count) => Enumerable.Range(0, count).Select(_ => rate.CheckRatePop()).ToArray();
        Assert.Equal(new[] { false, false, false, true, false }, Checks(5));
        rate.LaterRatingPop();
        Assert.Equal(new[] { false, false, false, true }, Checks(4));
        rate.DismissRatingPop();
        Assert.DoesNotContain(true, Checks(8));
    }

    /// <summary>
    /// BackButton drops the time scale to 0 for the ad; once Host.Run ends the wait, the 0.5 found
    /// before is back and the menu is loaded. The scale is reset to 1 for the tests that follow.
    /// </summary>
    [Fact]
    public void WaitForAdRestoresTheTimeScaleItFoundAndLoadsTheMenu()
    {
        CardHandler game = Play.Open<CardHandler>("OverUnder");
        Time.timeScale = 0.5f;
        game.BackButton();
        Assert.Equal(0f, Time.timeScale);
        Host.Run();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("Menu", Host.Current);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Each counted text takes its form from the count: YouLost gives sip at 1, sips at 3 and the
    /// bottoms-up text at 6; the second argument of rules_Give, 1, 2 or 3, picks left, right or
    /// someone else.
    /// </summary>
    [Fact]
    public void CountedTextsTakeTheirFormFromTheCount()
    {
        PlayerPrefs.SetString("LangID", "EN");
        Assert.Equal(new[]
        {
            "You lost! Drink 1 sip! (tap to continue game)", "You lost! Drink 3 sips! (tap to continue game)", "You lost! Bottoms up! (tap to continue game)",
            "You have to take 1 sip!", "You have to take 5 sips!", "Bottoms up! Drink whats left of your beer / drink!",
            "You have to drink 1 sip. If you are the Three Man, drink double!", "You have to drink 2 sips. If you are the Three Man, drink double!",
            "Give 2 sips to the person to your left!", "Give 2 sips to the person to your right!", "Give 2 sips to someone else!",
            "Give 2 sips to the player to your left.", "Give 2 sips to the player to your right.", "Give 2 sips to a player of your choosing!",
            "Give 1 sip to someone else. You drink 1 sip.", "Give 3 sips to someone else. You drink 2 sips.",
            "The Three Man drinks a sip! If YOU are the Three Man, select a new Three Man instead.",
            "The Three Man drinks 4 sips! If YOU are the Three Man, select a new Three Man instead.",
        }, CountedTexts());
        PlayerPrefs.SetString("LangID", "DA");
        Assert.Equal(new[]
        {
            "Du tabte! Drik 1 tår! (tryk for at forsætte)", "Du tabte! Drik 3 tåre! (tryk for at forsætte)", "Du tabte! Du bunder! (tryk for at forsætte)",
            "Drik selv 1 tår!", "Du skal selv drikke 5 tåre!", "Du bunder din øl / drink!",
            "Du skal selv drikke 1 tår! Hvis du er træmanden, skal du drikke dobbelt!", "Du skal selv drikke 2 tåre! Hvis du er træmanden, skal du drikke dobbelt!",
            "Giv 2 tåre til personen til venstre!", "Giv 2 tåre til personen til højre!", "Giv 2 tåre ud, til en person efter frit valg!",
            "Giv 2 tåre til spilleren til venstre!", "Giv 2 tåre til spilleren til højre!", "Giv 2 tåre ud, til en spiller efter frit valg!",
            "Giv 1 tår til en person efter frit valg. Drik selv 1 tår.", "Giv 3 tåre til en person efter frit valg. Drik selv 2 tåre.",
            "Træmanden drikker tår! Hvis du SELV er træmanden, skal du i stedet udnævne en anden spiller som træmand.",
            "Træmanden drikker 4 tåre! Hvis du SELV er træmanden, skal du i stedet udnævne en anden spiller som træmand.",
        }, CountedTexts());
        // The stored language would outlive this test, so the keys are cleared.
        PlayerPrefs.DeleteAll();
    }

    static string[] CountedTexts()
    {
        LocalizerOverUnder cards = LocalizerOverUnder.Get;
        LocalizerSpinTheWheel wheel = LocalizerSpinTheWheel.Get;
        LocalizerThreeMan dice = LocalizerThreeMan.Get;
        return new[]
        {
            cards.YouLost(1), cards.YouLost(3), cards.YouLost(6),
            wheel.rules_Drink(1), wheel.rules_Drink(5), wheel.rules_Drink(99),
            dice.rules_Drink(1), dice.rules_Drink(2),
            wheel.rules_Give(2, 1), wheel.rules_Give(2, 2), wheel.rules_Give(2, 3),
            dice.rules_Give(2, 1), dice.rules_Give(2, 2), dice.rules_Give(2, 3),
            wheel.rules_GiveTake(1, 1), wheel.rules_GiveTake(2, 3),
            dice.rules_TreeMan(1), dice.rules_TreeMan(4),
        };
    }

    /// <summary>
    /// With all 18 slots holding one prize code, any stop lands on it, so each code's header is
    /// checked; codes run from 1 to 18 and index headers at code minus 1.
    /// </summary>
    [Fact]
    public void EachRoulettePrizeCodeGivesItsHeader()
    {
        SpinWheel wheel = Play.Open<SpinWheel>("Roulette");
        LocalizerSpinTheWheel text = LocalizerSpinTheWheel.Get;
        string[] headers = { text.Give, text.Drink, text.Cheers, text.Drink, text.Give, text.RuleGame, text.Give, text.CategoryGame, text.Unlucky,
            text.Skip, text.Drink, text.GiveTake, text.Give, text.GiveTake, text.Drink, text.Give, text.Skip, text.Copycat };
        for (int code = 1; code <= 18; code++)
        {
            wheel.prize = Enumerable.Repeat(code, 18).ToList();
            Play.Tap(wheel.SpinStarter);
            Assert.Equal(headers[code - 1] + "!", wheel.txtWinHeader.text);
        }
    }

    [Fact]
    public void PromptsDoNotComeAgainUntilThePoolIsUsedUp()
    {
        SpinTheBottle bottle = Play.Open<SpinTheBottle>("SpinTheBottle");
        // Truth and Dare are called straight, without frames. The first pool-size prompts, sorted,
        // must equal the distinct pool, so none repeats before all have shown, and one further tap
        // still gives a pool item.
        foreach (var (tap, pool) in new (Action, List<string>)[] { (bottle.Truth, LocalizerSpinTheBottle.Get.Questions), (bottle.Dare, LocalizerSpinTheBottle.Get.Dares) })
        {
            List<string> distinct = pool.Distinct().OrderBy(p => p).ToList(), shown = new List<string>();
            for (int turn = 0; turn <= distinct.Count; turn++)
            {
                tap();
                shown.Add(bottle.txtMessage.text.Split(" \n\r")[0]);
            }
            Assert.Equal(distinct, shown.Take(distinct.Count).OrderBy(p => p));
            Assert.Contains(shown.Last(), pool);
        }

        // A cheers tap shows no prompt, so over one pool-sized round the prompts that do come must
        // be distinct and more than half the taps.
        NeverHaveIEver game = Play.Open<NeverHaveIEver>("NeverHaveIEver");
        List<string> questions = LocalizerNeverHaveIEver.Get.Questions;
        int round = questions.Distinct().Count();
        List<string> prompts = new List<string>();
        for (int tap = 0; tap < round; tap++)
        {
            Play.Tap(game.btnClick);
            if (!game.Cheers.enabled)
                prompts.Add(game.txtQuestion.text);
        }
        Assert.Equal(prompts.Count, prompts.Distinct().Count());
        Assert.True(prompts.Count > round / 2);
        // Taps until a prompt shows again; past the round it must still come from the pool.
        do
            Play.Tap(game.btnClick);
        while (game.Cheers.enabled);
        Assert.Contains(game.txtQuestion.text.Substring(3), questions);
    }

    /// <summary>
    /// Opened in Norwegian, exactly one button is bold at a time; SV has no button, so English is
    /// bolded.
    /// </summary>
    [Fact]
    public void SettingsBoldTheStoredLanguageAndEnglishForOneWithNoButton()
    {
        SettingsHandler settings = Play.Open<SettingsHandler>("Settings", "NO");
        Button[] buttons = { settings.btnEnglish, settings.btnDanish, settings.btnFaroese, settings.btnDeutsch, settings.btnNorwegian };
        Button[] Bold() => buttons.Where(b => b.GetComponentInChildren<Text>().fontStyle == FontStyle.Bold).ToArray();
        Assert.Equal(new[] { settings.btnNorwegian }, Bold());
        settings.SetLang("FO");
        Assert.Equal(new[] { settings.btnFaroese }, Bold());
        settings.SetLang("DE");
        Assert.Equal(new[] { settings.btnDeutsch }, Bold());
        settings.SetLang("SV");
        Assert.Equal(new[] { settings.btnEnglish }, Bold());
    }

    [Fact]
    public void SetAudioStoresTheChoiceAndASoundPlaysOnlyWhileItIsOn()
    {
        // Each scene's action and the sound object it must play; the sound line carries that
        // object's name.
        var scenes = new (string scene, string action, string sound)[]
        {
            ("Menu", "triggerMenuBehaviour 5", "Audio_Click"), ("NeverHaveIEver", "DismissRules", "Audio_Pop"),
            ("OverUnder", "NextPlayer", "Audio_Next"), ("ThreeMan", "RollTheDice", "DiceAudio"),
            ("SpinTheBottle", "Truth", "Audio_Popup"), ("Roulette", "SpinStarter", "Audio_SpinWheel"),
        };
        // Each scene is reopened with empty preferences; SetAudio then toggles, so the first call
        // turns sound off and shows the nosound sprite, and the second turns it back on.
        foreach (var (scene, action, sound) in scenes)
        {
            Play.Open<MonoBehaviour>(scene);
            Play.Console("SetAudio");
            Assert.Equal(0, PlayerPrefs.GetInt("AudioOn", 1));
            Assert.Contains("btnSound: [nosound]", Host.Screen());
            Assert.DoesNotContain("(sound: " + sound + ")", Play.Console(action));
            Play.Console("SetAudio");
            Assert.Equal(1, PlayerPrefs.GetInt("AudioOn", 0));
            Assert.Contains("(sound: " + sound + ")", Play.Console(action));
        }
    }
}
