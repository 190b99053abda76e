/*
 * Drives every scene the way a player would. Each test opens a scene with Play.Open, which clears
 * the preferences, stores a language and seeds the random generator with 7, so every run deals,
 * rolls and spins the same way. The test then acts through Play.Tap or Play.Console and reads the
 * script fields, Host.Current and the Host.Screen text. Play.Tap runs frames until no coroutine
 * waits, so anything a tap starts has finished before the asserts run. A scene change is only a
 * request until the host builds it, so a test calls Host.Run before it reads Host.Current.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, through the host's scenes, as a player's taps go.</summary>
public class JobTests
{
    [Fact]
    public void MenuShowsTheTitlesAndEachButtonOpensItsScene()
    {
        // Open stores EN, so the titles are the English ones, and the loading text stays hidden
        // until a button is pressed.
        MenuBehaviour menu = Play.Open<MenuBehaviour>("Menu");
        Assert.Equal("Get Drunk!", menu.txtMainTitle.text);
        Assert.Equal("Over or Under", menu.txtOverUnder.text);
        Assert.False(menu.txtLoading.enabled);
        // Menu codes map to the scene they must lead to; code 5 leads back to the menu itself, and
        // 99, checked below, quits instead.
        var buttons = new Dictionary<int, string>
        {
            [0] = "NeverHaveIEver", [1] = "Roulette", [2] = "OverUnder", [3] = "ThreeMan",
            [4] = "SpinTheBottle", [98] = "Settings", [5] = "Menu",
        };
        foreach (var button in buttons)
        {
            // The menu is reopened for each code because the code before it moved the host to
            // another scene.
            menu = Play.Open<MenuBehaviour>("Menu");
            menu.triggerMenuBehaviour(button.Key);
            // The loading text shows before any frame runs, while the requested scene is only
            // built once Host.Run goes through a frame.
            Assert.True(menu.txtLoading.enabled);
            Assert.Equal("Loading...", menu.txtLoading.text);
            Host.Run();
            Assert.Equal(button.Value, Host.Current);
        }
        // Code 99 is checked through FrameLoop.QuitRequested, since no scene follows it.
        Play.Open<MenuBehaviour>("Menu").triggerMenuBehaviour(99);
        Assert.True(FrameLoop.QuitRequested);
    }

    [Fact]
    public void SettingsChangeTheLanguageAndSoundAndGoBackToTheGame()
    {
        // Settings is reached from a game scene so that Back can be shown to return to that game,
        // not to the menu.
        ThreeMan game = Play.Open<ThreeMan>("ThreeMan");
        Play.Tap(game.SettingsButton);
        SettingsHandler settings = Host.Script<SettingsHandler>();
        Assert.Equal("Settings", settings.txtHeader.text);
        Assert.True(settings.toggleAudio.isOn);

        // One tap both stores LangID and redraws the open scene: the Danish button's label turns
        // bold and all five texts change without a reload.
        Play.Tap(() => settings.SetLang("DA"));
        Assert.Equal("DA", PlayerPrefs.GetString("LangID", null));
        Assert.Equal(FontStyle.Bold, settings.btnDanish.GetComponentInChildren<Text>().fontStyle);
        Assert.Equal(new[] { "Indstillinger", "Vælg sprog:", "Tilbage", "Lyd:", "Slået til" },
            new[] { settings.txtHeader.text, settings.txtSelectLng.text, settings.txtBack.text, settings.txtAudio.text, settings.txtActivated.text });

        // The toggle is flipped through the host's command path; GetInt's default of 1 makes the
        // assert fail if no 0 was stored.
        Play.Console("toggleAudio");
        Assert.False(settings.toggleAudio.isOn);
        Assert.Equal(0, PlayerPrefs.GetInt("AudioOn", 1));

        // The script is fetched again after Back because the host built a new scene. The new
        // ThreeMan reads both stored choices on start, so its title is Danish and the sound button
        // gets the sprite that Resources.Load names "nosound" from its path.
        Play.Tap(settings.BackButton);
        Assert.Equal("ThreeMan", Host.Current);
        game = Host.Script<ThreeMan>();
        Assert.Equal("Træmand!", game.txtStartHead.text);
        Assert.Equal("nosound", game.btnSound.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void NeverHaveIEverShowsTheRulesThenPromptsAndNowAndThenCheers()
    {
        // Opened in Danish, so both the start prompt and the cheers sprite's name carry the DA
        // texts.
        NeverHaveIEver game = Play.Open<NeverHaveIEver>("NeverHaveIEver", "DA");
        Assert.True(game.RulesPanel.activeSelf);
        Assert.Equal("--Tryk her for at starte--", game.txtQuestion.text);
        // The rules text must leave Host.Screen as well, not only the panel's active flag.
        Play.Tap(game.DismissRules);
        Assert.False(game.RulesPanel.activeSelf);
        Assert.DoesNotContain("txtRulesMsg", Host.Screen());

        // A prompt is "..." followed by a question from the pool; Substring(3) strips the three
        // dots before the lookup.
        List<string> pool = LocalizerNeverHaveIEver.Get.Questions;
        Play.Tap(game.btnClick);
        Assert.StartsWith("...", game.txtQuestion.text);
        Assert.Contains(game.txtQuestion.text.Substring(3), pool);
        // Cheers come by chance, so the test taps up to 100 times; with the seed fixed by Open the
        // same tap brings them on each run.
        for (int tap = 0; tap < 100 && !game.Cheers.enabled; tap++)
            Play.Tap(game.btnClick);
        Assert.True(game.Cheers.enabled);
        Assert.Equal("cheers_DA", game.Cheers.sprite.name);
    }

    [Fact]
    public void OverUnderDealsAndScoresAGuess()
    {
        // A full deck counts 52; Start draws the first card, leaving 51, and brings up the over
        // button.
        CardHandler game = Play.Open<CardHandler>("OverUnder");
        Assert.Equal("Cards left: 52", game.txtCounter.text);
        Assert.True(game.bStart.gameObject.activeSelf);
        Play.Tap(game.StartClicked);
        Assert.Equal("Cards left: 51", game.txtCounter.text);
        Assert.True(game.bOver.gameObject.activeSelf);
        Assert.Contains("_of_", game.Card1.sprite.name);

        // The guess draws a second card, leaving 50. Whether it is right rests on the seeded deal,
        // so both outcomes pass: a right guess lifts the sips to 2, a wrong one puts "You lost!"
        // on the splash.
        Play.Tap(() => game.CardClicked(true));
        Assert.Equal("Cards left: 50", game.txtCounter.text);
        Assert.True(game.txtNumberOfDrinks.text == "Number of sips: 2" || game.txtSplash.text.StartsWith("You lost!"));

        // A guess while a card is still being drawn is ignored, on the first card too.
        game = Play.Open<CardHandler>("OverUnder");
        // Start and a guess in one tap: the guess comes while the first card is still being drawn,
        // so only Start counts and 51 remain. Of the two guesses that follow in one tap, only the
        // first counts.
        Play.Tap(() => { game.StartClicked(); game.CardClicked(true); });
        Assert.Equal("Cards left: 51", game.txtCounter.text);
        Play.Tap(() => { game.CardClicked(false); game.CardClicked(false); });
        Assert.Equal("Cards left: 50", game.txtCounter.text);
    }

    [Fact]
    public void ThreeManRollsAndShowsTheRule()
    {
        // The starting panel must be dismissed, and its text leave the screen, before any roll.
        ThreeMan game = Play.Open<ThreeMan>("ThreeMan");
        Assert.True(game.StartingPanel.activeSelf);
        Play.Tap(game.StartTheGame);
        Assert.False(game.StartingPanel.activeSelf);
        Assert.DoesNotContain("txtStartMsg", Host.Screen());

        // The first roll only decides who is the Three Man, so the head is one of those two.
        Play.Tap(game.RollTheDice);
        Assert.True(game.MessagePanel.activeSelf);
        Assert.Contains(game.txtMessageHead.text, new[] { "Skip turn!", "Three Man!" });
        Assert.EndsWith("Next player! Tap when ready.", game.txtMessage.text);
        Assert.Contains("txtMessageHead", Host.Screen());
        // Hiding the message brings the start image back and takes the message text off the
        // screen.
        Play.Tap(game.HidePnlMsg);
        Assert.False(game.MessagePanel.activeSelf);
        Assert.DoesNotContain("txtMessageHead", Host.Screen());
        Assert.True(game.ImageStarter.activeSelf);
    }

    [Fact]
    public void SpinTheBottleOffersTruthOrDareOnlyWithTheBuiltInRules()
    {
        // Type 1 offers truth or dare when the bottle stops; type 2, checked at the end, spins
        // without offering them.
        SpinTheBottle game = Play.Open<SpinTheBottle>("SpinTheBottle");
        Play.Tap(() => game.SelectGameType(1));
        Assert.False(game.PanelStartup.activeSelf);
        Assert.DoesNotContain("txtStartMsg", Host.Screen());
        Assert.DoesNotContain("txtTruth", Host.Screen());
        Play.Tap(game.SpinStarter);
        Assert.True(game.ButtonHolder.activeSelf);
        Assert.Contains("txtTruth", Host.Screen());
        Play.Tap(game.Truth);
        Assert.Equal("Truth", game.txtHeader.text);
        // Split with the string " \n\r" cuts only at that whole sequence, so the part before it
        // must be a question from the pool.
        Assert.Contains(game.txtMessage.text.Split(" \n\r")[0], LocalizerSpinTheBottle.Get.Questions);
        Assert.True(game.MessagePanel.activeSelf);
        Play.Tap(game.DismissNote);
        Assert.False(game.MessagePanel.activeSelf);
        Assert.DoesNotContain("txtMessage", Host.Screen());

        // A second tap while the bottle spins changes nothing: the truth or dare buttons show where it stops.
        game.SpinStarter();
        // Both calls come before any frame runs, so the second arrives while the first spin is
        // under way.
        game.SpinStarter();
        // Frames run one at a time, capped at 1000, until the buttons show; the angle read then
        // must hold after Host.Run ends any remaining coroutine, so the second call started no
        // further spin.
        for (int frame = 0; frame < 1000 && !game.ButtonHolder.activeSelf; frame++)
            FrameLoop.Step();
        float stop = game.transform.eulerAngles.z;
        Host.Run();
        Assert.Equal(stop, game.transform.eulerAngles.z);

        // With type 2 the bottle still turns away from 0 degrees, but no truth or dare buttons
        // come up.
        game = Play.Open<SpinTheBottle>("SpinTheBottle");
        Play.Tap(() => game.SelectGameType(2));
        Play.Tap(game.SpinStarter);
        Assert.False(game.ButtonHolder.activeSelf);
        Assert.NotEqual(0f, game.transform.eulerAngles.z);
    }

    [Fact]
    public void RouletteLandsOnANewSlotAndShowsItsTask()
    {
        SpinWheel wheel = Play.Open<SpinWheel>("Roulette");
        Text[] labels = { wheel.p1, wheel.p2, wheel.p3, wheel.p4, wheel.p5, wheel.p6, wheel.p7, wheel.p8, wheel.p9,
            wheel.p10, wheel.p11, wheel.p12, wheel.p13, wheel.p14, wheel.p15, wheel.p16, wheel.p17, wheel.p18 };
        List<int> slots = new List<int>();
        // The loop variable is read inside the lambda during the same iteration, so each tap sees
        // the current spin number.
        for (int spin = 0; spin < 12; spin++)
        {
            // From the seventh spin on the player taps twice; the wheel still shows where it stops.
            Play.Tap(() => { wheel.SpinStarter(); if (spin > 5) wheel.SpinStarter(); });
            // Each of the 18 slots spans 20 degrees: the angle over 20, rounded, modulo 18 gives
            // the slot, so 355 degrees gives 17.75, then 18, then slot 0.
            int slot = (int)System.Math.Round(wheel.transform.eulerAngles.z / 20f) % 18;
            // Skip with a count of zero or less returns the whole list, so on the first two spins
            // every earlier slot is checked; after that, only the last two.
            Assert.DoesNotContain(slot, slots.Skip(slots.Count - 2));
            slots.Add(slot);
            Assert.True(wheel.txtWinner.enabled);
            // The header repeats the label of the slot where the wheel stopped, with "!" added.
            Assert.Equal(labels[slot].text + "!", wheel.txtWinHeader.text);
            Assert.EndsWith("(tap to continue)", wheel.txtWinner.text);
            Play.Tap(wheel.HideMessage);
            Assert.False(wheel.txtWinner.enabled);
        }
    }

    [Fact]
    public void LeavingAGameShowsTheAdThenTheMenuOrTheRatePanel()
    {
        // NeverHaveIEver takes a different back command; in every scene leaving prints the ad
        // line, reaches the menu and puts the time scale back to 1.
        foreach (string scene in new[] { "NeverHaveIEver", "Roulette", "OverUnder", "ThreeMan", "SpinTheBottle" })
        {
            Play.Open<MonoBehaviour>(scene);
            string screen = Play.Console(scene == "NeverHaveIEver" ? "backClick" : "BackButton");
            Assert.Contains("(ad)", screen);
            Assert.Equal("Menu", Host.Current);
            Assert.Equal(1f, Time.timeScale);
        }

        Play.Open<ThreeMan>("ThreeMan");
        PlayerPrefs.SetInt("lastRateCount", 3);
        Assert.DoesNotContain("(ad)", Play.Console("BackButton"));
        Assert.True(Host.Script<ThreeMan>().RatePanel.activeSelf);
        Assert.Equal("Rate this app", Host.Script<RateGame>().RateHead.text);
        Assert.Contains("(open market://", Play.Console("RateButtonPressed"));
        Assert.Equal("Menu", Host.Current);
        Assert.Equal(1, PlayerPrefs.GetInt("hasRated", 0));
    }
}
