/*
 * Runs an over/under card guessing round in which the player guesses whether the next random card
 * ranks above or below the shown one. The sip count grows with each correct guess or tie. Button
 * handlers start coroutines that play the flip animation and swap in sprites from the OverUnder
 * component on the manager object found by tag. The game compares ranks parsed from the sprite
 * names. DO_NOTHING blocks guesses during a draw, and DO_NEXT_PLAYER makes the start button resume
 * play instead of resetting the deck. The sound setting is kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class CardHandler : MonoBehaviour {

	/// <summary>
	/// Counts down by one per draw from 52. Draws are with replacement, so this is only a counter
	/// and not a record of the deck.
	/// </summary>
	private int cardCount = 52;
	private Animation anim_Flip;

	public Image Card1;
	private GameObject _manager;
    public GameObject Audio_CardFlip;
    public GameObject Audio_Correct;
    public GameObject Audio_Loser;
    public GameObject Audio_Next;
    public GameObject RatePanel;
    public GameObject _AdsManager;

    public Text txtCounter;
    public Text txtWinMessage;
    public Text txtNumberOfDrinks;
    public Text txtSplash;
    public Button bSendOn;
    public Button bOver;
    public Button bUnder;
    public Button bStart;
    public Button btnBack;
    public Button btnSound;

    private int OldCardValue = 0;
    private int NewCardValue = 0;
    /// <summary>
    /// Sips owed so far; starts at 1 and goes back to 1 after a loss.
    /// </summary>
    private int DrinkCount = 1;
    /// <summary>
    /// Consecutive correct guesses or ties; Update shows the pass-on button once it passes 2.
    /// </summary>
    private int WinStreak = 0;
    /// <summary>
    /// True after a loss or a pass, so the next start press continues the round rather than
    /// restarting it.
    /// </summary>
    private bool DO_NEXT_PLAYER = false;
    // Set while a card is being drawn, so a guess can't start a second draw.
    private bool DO_NOTHING = false;
    bool AudioIsOn = true;

	// Use this for initialization
	void Start () { 
        // Defaults to 1, so sound is on until the player turns it off.
        AudioIsOn = PlayerPrefs.GetInt("AudioOn", 1) == 1 ? true : false;
        CheckSoundBtn();

        _manager = GameObject.FindGameObjectWithTag("OverUnderManager");
        txtCounter.text = LocalizerOverUnder.Get.CardsLeft + cardCount;
        txtNumberOfDrinks.text = LocalizerOverUnder.Get.NumberOfSips + DrinkCount;
        txtSplash.text = LocalizerOverUnder.Get.ClickToStart;

        bSendOn.GetComponentInChildren<Text>().text = LocalizerOverUnder.Get.BtnPassOn;
        bUnder.GetComponentInChildren<Text>().text = LocalizerOverUnder.Get.BtnUnder;
        bOver.GetComponentInChildren<Text>().text = LocalizerOverUnder.Get.BtnOver;
        btnBack.GetComponentInChildren<Text>().text = LocalizerOverUnder.Get.BtnBack;

        // Only the start button is visible until the first round begins.
        bSendOn.gameObject.SetActive(false);
        bStart.gameObject.SetActive(true);
        bUnder.gameObject.SetActive(false);
        bOver.gameObject.SetActive(false);
	}

    void Update()
    {
        // Checked every frame, so after three straight wins bSendOn stays visible until a loss,
        // pass or restart hides it.
        if(WinStreak > 2)
        {
            bSendOn.gameObject.SetActive(true);
        }

        // While cardCount is 0, this starts EndOfGame on each frame.
        if(cardCount == 0)
        {
            StartCoroutine(EndOfGame());
        }
    }
    public void CardClicked(bool IsOver = false)
	{
        // A guess made while a draw is running plays no sound and draws nothing.
        if (DO_NOTHING)
            return;
        PlayAudio(1);
		StartCoroutine(LoadAnimated(IsOver));
	}

    /// <summary>
    /// Opens the rating panel when RateGame asks for it; otherwise starts both ad coroutines, which
    /// end by loading the Menu scene.
    /// </summary>
    public void BackButton()
    {
        // check popup

        if (RatePanel.GetComponent<RateGame>().CheckRatePop())
        {
            RatePanel.SetActive(true);
        }
        else
        {
            StartCoroutine(_AdsManager.GetComponent<AdsController>().ShowAd());
            StartCoroutine(_AdsManager.GetComponent<AdsController>().WaitForAd("Menu"));
        }
    }

    public void SettingsButton()
    {
        // Records this scene under LastScene before opening Settings.
        PlayerPrefs.SetString("LastScene", "OverUnder");
        SceneManager.LoadScene("Settings");
    }

    public void StartClicked()
    {
        // A fresh start resets sips, streak, card count and card values, then draws an opening
        // card. After a loss or pass, only the guess buttons return, and the shown card stays as
        // the base.
        if (!DO_NEXT_PLAYER)
        {
            PlayAudio(1);
            DrinkCount = 1;
            txtNumberOfDrinks.text = LocalizerOverUnder.Get.NumberOfSips + DrinkCount;
            txtWinMessage.text = string.Empty;
            WinStreak = 0;
            cardCount = 52;
            OldCardValue = 0;
            NewCardValue = 0;

            bSendOn.gameObject.SetActive(false);
            bStart.gameObject.SetActive(false);
            bUnder.gameObject.SetActive(true);
            bOver.gameObject.SetActive(true);

            StartCoroutine(InitiateCards());
        }
        else
        {
            DO_NEXT_PLAYER = false;

            bSendOn.gameObject.SetActive(false);
            bStart.gameObject.SetActive(false);
            bUnder.gameObject.SetActive(true);
            bOver.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Draws the opening card with the same 1.5 second flip sequence as LoadAnimated but scores
    /// nothing. It only sets OldCardValue as the base for the first guess.
    /// </summary>
    IEnumerator InitiateCards()
	{
        DO_NOTHING = true;
		anim_Flip = Card1.GetComponent<Animation>();
        anim_Flip.Play("FlipCard");
        yield return new WaitForSeconds(0.5f);

        Card1.sprite = _manager.GetComponent<OverUnder>().getCardBack(); 
        yield return new WaitForSeconds(0.5f);

        anim_Flip.Play("QuickFlip");
        yield return new WaitForSeconds(0.25f);

        // Random.Range with int arguments excludes the upper bound, so faces 0 to 51 can be
        // drawn, and draws are with replacement.
        Card1.sprite = _manager.GetComponent<OverUnder>().getCardFace(Random.Range(0, 52));
        yield return new WaitForSeconds(0.25f);

        OldCardValue = FindCardValue(Card1.sprite.name);
        cardCount--;
        txtCounter.text = LocalizerOverUnder.Get.CardsLeft + cardCount;
        DO_NOTHING = false;
	}

    IEnumerator YouLose()
    {
        txtSplash.text = LocalizerOverUnder.Get.YouLost(DrinkCount);
        // DidIWin clears this flag just before starting YouLose, and it is set again here, so the
        // next start press keeps the deck and the shown card.
        DO_NEXT_PLAYER = true;
        WinStreak = 0;
        DrinkCount = 1;
        txtNumberOfDrinks.text = LocalizerOverUnder.Get.NumberOfSips + DrinkCount;
        StartCoroutine(SetWinText(LocalizerOverUnder.Get.Incorrect, false));
        // Disabling the Button component keeps start from responding for one second while the loss
        // message shows.
        bStart.enabled = false;
        yield return new WaitForSeconds(1f);
        bStart.enabled = true;

    }

    IEnumerator EndOfGame()
    {
        txtSplash.text = LocalizerOverUnder.Get.GameOver;
        bStart.enabled = false;
        yield return new WaitForSeconds(1f);
        bStart.enabled = true;
    }

    /// <summary>
    /// Passing on keeps DrinkCount, so the next player takes over the current sip count with a
    /// fresh streak.
    /// </summary>
    public void NextPlayer()
    {
        PlayAudio(4);
        WinStreak = 0;
        bSendOn.gameObject.SetActive(false);
        bStart.gameObject.SetActive(true);
        bUnder.gameObject.SetActive(false);
        bOver.gameObject.SetActive(false);

        txtSplash.text = LocalizerOverUnder.Get.NextPlayer;
        DO_NEXT_PLAYER = true;

    }

	/// <summary>
	/// Flips for 0.5 + 0.5 + 0.25 + 0.25 = 1.5 seconds, draws a random face and scores it against
	/// OldCardValue. bOver is the player's guess.
	/// </summary>
	IEnumerator LoadAnimated(bool bOver = false)
	{

		if (cardCount > 0) {
            DO_NOTHING = true;
			anim_Flip = Card1.GetComponent<Animation> ();
            anim_Flip.Play("FlipCard");
            yield return new WaitForSeconds(0.5f);

			Card1.sprite =  _manager.GetComponent<OverUnder>().getCardBack();
            yield return new WaitForSeconds(0.5f);

            anim_Flip.Play("QuickFlip");
            yield return new WaitForSeconds(0.25f);

			Card1.sprite = _manager.GetComponent<OverUnder>().getCardFace(Random.Range(0,52));
            yield return new WaitForSeconds(0.25f);

            NewCardValue = FindCardValue(Card1.sprite.name);
            cardCount--;
            txtCounter.text = LocalizerOverUnder.Get.CardsLeft + cardCount;
            // A tie adds a sip and extends the streak whatever was guessed.
            if (NewCardValue == OldCardValue)
            {
                DrinkCount += 1;
                txtNumberOfDrinks.text = LocalizerOverUnder.Get.NumberOfSips + DrinkCount;
                StartCoroutine(SetWinText(LocalizerOverUnder.Get.ItsADraw));
                WinStreak += 1;
            }
            else if (OldCardValue == 13 || NewCardValue == 13 )
            {
                // An ace on either side always counts as correct, because both arguments to
                // DidIWin are true.
                DidIWin(true,true);
            }
            else if (NewCardValue > OldCardValue)
            {
                // For example, old card 6 (value 5) and new card 10 (value 9) call DidIWin(bOver,
                // true), which wins only for an over guess.
                DidIWin(bOver,true);
            }
            else
            {
                DidIWin(bOver,false);
            }

            // The new card becomes the base for the next guess.
            OldCardValue = NewCardValue;
            DO_NOTHING = false;
		}
        else
        {
            // With no cards left a guess only brings back the start button and hides both guesses.
            bStart.gameObject.SetActive(true);
            bUnder.gameObject.SetActive(false);
            this.bOver.gameObject.SetActive(false);
        }

	}

    /// <summary>
    /// Shows the message in green for a win or red otherwise, and hides it after 1.5 seconds.
    /// </summary>
    IEnumerator SetWinText(string msg, bool IsWon = true)
    {
        txtWinMessage.color = IsWon ? Color.green : Color.red;
        txtWinMessage.enabled = true;
        txtWinMessage.text = msg;
        yield return new WaitForSeconds(1.5f);
        txtWinMessage.enabled = false;
        
    }

    /// <summary>
    /// MyChoice is the player's over guess and IsOver is whether the new card is higher, so equal
    /// values mean a correct guess. Above 5 sips the display shows BottomsUp instead of the number.
    /// </summary>
    private void DidIWin(bool MyChoice, bool IsOver)
    {
        if (MyChoice == IsOver)
        {
            PlayAudio(2);//WinSound
            DrinkCount += 1;
            txtNumberOfDrinks.text = DrinkCount > 5 ? LocalizerOverUnder.Get.BottomsUp : LocalizerOverUnder.Get.NumberOfSips + DrinkCount;
            WinStreak += 1;
            StartCoroutine(SetWinText(LocalizerOverUnder.Get.Correct));
        }
        else
        {
            PlayAudio(3);//LoseSound
            DO_NEXT_PLAYER = false;
            
            WinStreak = 0;
            bSendOn.gameObject.SetActive(false);
            bStart.gameObject.SetActive(true);
            bUnder.gameObject.SetActive(false);
            bOver.gameObject.SetActive(false);
            StartCoroutine(YouLose());
        }
    }

    int FindCardValue(string cardName)
    {
        // Keeps only the first four characters, e.g. "10_of_hearts" becomes "10_o". A name shorter
        // than four characters makes Remove throw.
        string _cardValue = cardName.Remove(4, cardName.Length - 4);

        // Maps ranks 2 through ace to 1 through 13. An unknown prefix gives 0, which is lower than
        // every real card.
        switch(_cardValue)
        {
            case "2_of":
                return 1;
            case "3_of":
                return 2;
            case "4_of":
                return 3;
            case "5_of":
                return 4;
            case "6_of":
                return 5;
            case "7_of":
                return 6;
            case "8_of":
                return 7;
            case "9_of":
                return 8;
            case "10_o":
                return 9;
            case "jack":
                return 10;
            case "quee":
                return 11;
            case "king":
                return 12;
            case "ace_":
                return 13;
            default:
                return 0;
        }

    }

    /// <summary>
    /// IDs 1 to 4 choose flip, correct, wrong and next-player sounds. Any other ID, or muted audio,
    /// plays nothing.
    /// </summary>
    void PlayAudio(int AudioID)
    {
        if (AudioIsOn)
        {
            switch (AudioID)
            {
                case 1:
                    // card flip
                    Audio_CardFlip.GetComponent<AudioSource>().Play();
                    break;
                case 2:
                    // They guessed correctly
                    Audio_Correct.GetComponent<AudioSource>().Play();
                    break;
                case 3:
                    // They guessed wrong
                    Audio_Loser.GetComponent<AudioSource>().Play();
                    break;
                case 4:
                    // Next Player
                    Audio_Next.GetComponent<AudioSource>().Play();
                    break;
                default:
                    break;
            }
        }
    }

    public void SetAudio()
    {
        // Saves the inverse of the current state before flipping it, so the stored value matches
        // the new AudioIsOn: 1 means on.
        int state = AudioIsOn ? 0 : 1;
        PlayerPrefs.SetInt("AudioOn", state);
        AudioIsOn = AudioIsOn ? false : true;
        CheckSoundBtn();
    }

    private void CheckSoundBtn()
    {
        // Loads the "sound" or "nosound" sprite from Resources to match the current state.
        if (AudioIsOn)
        {
            btnSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("sound");
        }
        else
        {
            btnSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("nosound");
        }
    }


}
