/*
 * Runs a two-dice drinking game turn by turn. The start panel leads to StartTheGame, which shows
 * the roll prompt; RollTheDice starts a coroutine that flickers random faces for some frames and
 * lands on a total that differs from the last two. CheckRoll then builds the rule message from the
 * dice. DO_NOTHING blocks overlapping rolls until CheckRoll clears it. Until a roll shows a 3 on
 * either die or totals 3, turns only skip; that roll sets SelectedAThreeman and the full rule
 * table applies from then on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThreeMan : MonoBehaviour {

    /// <summary>
    /// Sprite names for faces 1 to 6, indexed by face value minus one.
    /// </summary>
    static List<string> sDice = new List<string> { "1", "2", "3", "4", "5", "6" };

    public Image Dice1;
    public Image Dice2;

    public Image small1;
    public Image small2;

    int Dice1Val;
    int Dice2Val;

    /// <summary>
    /// Totals of the last two rolls; starting at 0, they match no real total (at least 2).
    /// </summary>
    int LastDiceValue;
    int SecondToLastDiceValue;

    private bool DO_NOTHING;
    private bool SelectedAThreeman;

    string baseRes = "Dice/";

    public GameObject MessagePanel;
    public GameObject StartingPanel;
    public GameObject ImageStarter;

    public GameObject DiceAudio;
    public GameObject RollDoneAudio;

    public GameObject RatePanel;
    public GameObject _AdsManager;

    public Text txtMessageHead;
    public Text txtMessage;

    public Text txtStartHead;
    public Text txtStartMsg;

    public Text txtBackBtn;
    public Button btnSound;

    bool AudioIsOn = true;

	/// <summary>
	/// A missing "AudioOn" key reads as 1, so sound starts on.
	/// </summary>
	void Start () {
        AudioIsOn = PlayerPrefs.GetInt("AudioOn", 1) == 1 ? true : false;
        
        CheckSoundBtn();

        LastDiceValue = 0;
        SecondToLastDiceValue = 0;

        ImageStarter.GetComponentInChildren<Text>().text = LocalizerThreeMan.Get.ClickToStart;

        SelectedAThreeman = false;
        StartingPanel.SetActive(true);

        txtStartHead.text = LocalizerThreeMan.Get.TreeMan;
        txtStartMsg.text = LocalizerThreeMan.Get.StartupMsg;
        txtBackBtn.text = LocalizerThreeMan.Get.BtnBack;
    }
	#region Buttons
		public void HidePnlMsg()
		{
			MessagePanel.SetActive(false);
			ImageStarter.SetActive(true);
		}

		public void StartTheGame()
		{
			ImageStarter.SetActive(true);
			StartingPanel.SetActive(false);
		}

		/// <summary>
		/// A tap during a running roll still hides the prompt, but the coroutine body is skipped
		/// because DO_NOTHING is set.
		/// </summary>
		public void RollTheDice()
		{
			ImageStarter.SetActive(false);
			StartCoroutine(LoadAnimatedDice1());
		}
	#endregion

	private IEnumerator LoadAnimatedDice1()
	{
        if (DO_NOTHING == false)
        {
            if (AudioIsOn == true)
            {
                DiceAudio.GetComponent<AudioSource>().Play();
            }
        
				DO_NOTHING = true;
				// Int range with an exclusive upper bound: 15 to 29 frames of flicker.
				int time = Random.Range(15, 30);
				int cnt = 0;

				while (cnt != time)
				{
        
					cnt++;
					Dice1.sprite = getDiceRoll();
					Dice2.sprite = getDiceRoll(false);
        
				// On the planned last frame a repeated total undoes the count, so one more frame
				// of new faces is rolled; this repeats until the total is new.
				if (cnt == time)
				{
					int total = Dice1Val + Dice2Val;

					if (total == LastDiceValue || total == SecondToLastDiceValue)
					{
						cnt--;
					}
					else
					{
						// Shifts the history once the new total is known, so the next roll avoids
						// the last two totals.
						SecondToLastDiceValue = LastDiceValue;
						LastDiceValue = total;
					}
				}
				yield return new WaitForEndOfFrame();
			}

			// A short pause on the final faces before the result panel appears.
			yield return new WaitForSeconds(0.25f);
			CheckRoll();
        }
	}

    private Sprite getDiceRoll(bool bDice1 = true)
    {
        // Face index 0 to 5; the stored value is index + 1 and the sprite name is sDice[index], so
        // both agree.
        int dice_roll = (Random.Range(0, 6));

        if (bDice1 == true) 
           Dice1Val =  (dice_roll+1);
        else
            Dice2Val = (dice_roll+1);


        return Resources.Load<Sprite>(baseRes + sDice[dice_roll]);
    }

   
    /// <summary>
    /// The dice values here are from the last frame of the roll.
    /// </summary>
    void CheckRoll()
    {
        small1.sprite = Dice1.sprite;
        small2.sprite = Dice2.sprite;

        txtMessage.text = string.Empty; // Clear txtMessage to show new.

        int NumberOfDrinks = 0;

        if (SelectedAThreeman == true)
        {
            // Every double except 6+6 comes first, so 2+2 and 3+3 land here and not in the total-4
            // or total-6 branches. For 4+4 the player gives (4 + 4) / 2 = 4.
            if (Dice1Val == Dice2Val && (Dice1Val + Dice2Val) != (12))
            {
                NumberOfDrinks = (Dice1Val + Dice2Val) /2;
                txtMessageHead.text = LocalizerThreeMan.Get.Give;
                txtMessage.text = LocalizerThreeMan.Get.rules_Give(NumberOfDrinks,3);
                
            }
            else if ((Dice1Val + Dice2Val == 4))
            {
                NumberOfDrinks = 4;
                txtMessageHead.text = LocalizerThreeMan.Get.Solidarity;
                txtMessage.text = LocalizerThreeMan.Get.rules_Solidarity(NumberOfDrinks);
            }
            else if ((Dice1Val + Dice2Val == 5))
            {
                txtMessageHead.text = LocalizerThreeMan.Get.Cheers;
                txtMessage.text = LocalizerThreeMan.Get.rules_Cheers;
            }
            else if ((Dice1Val + Dice2Val == 6))
            {
                    txtMessageHead.text = LocalizerThreeMan.Get.Category;
                    txtMessage.text = LocalizerThreeMan.Get.rules_CategoryGame;
            }
            else if ((Dice1Val + Dice2Val == 7))
            {
                NumberOfDrinks = 3;
                txtMessageHead.text = LocalizerThreeMan.Get.Give;
                txtMessage.text = LocalizerThreeMan.Get.rules_Give(NumberOfDrinks,1);
            }
            else if ((Dice1Val + Dice2Val == 8))
            {
                NumberOfDrinks = 3;
                txtMessageHead.text = LocalizerThreeMan.Get.ThumbsUp;
                txtMessage.text = LocalizerThreeMan.Get.rules_ThumbsUp(NumberOfDrinks);
            }
            else if ((Dice1Val + Dice2Val == 9))
            {
                NumberOfDrinks = 3;
                txtMessageHead.text = LocalizerThreeMan.Get.Give;
                txtMessage.text = LocalizerThreeMan.Get.rules_Give(NumberOfDrinks,2);
            }
            else if ((Dice1Val + Dice2Val == 10))
            {
                NumberOfDrinks = 2;
                txtMessageHead.text = LocalizerThreeMan.Get.Drink;
                txtMessage.text = LocalizerThreeMan.Get.rules_Drink(NumberOfDrinks);
            }
            else if ((Dice1Val + Dice2Val == 11))
            {
                NumberOfDrinks = 2;
                txtMessageHead.text = LocalizerThreeMan.Get.Waterfall;
                txtMessage.text = LocalizerThreeMan.Get.rules_Waterfall;
            }
            else if ((Dice1Val + Dice2Val == 12))
            {
                txtMessageHead.text = LocalizerThreeMan.Get.Toilet;
                txtMessage.text = LocalizerThreeMan.Get.rules_Toilet;
            }

            // A total of 3 (1+2) matches no branch above, leaving an empty message, so no spacing
            // is added before the TreeMan text.
            txtMessage.text += ((Dice1Val + Dice2Val) == 3) ? string.Empty : " \n\r \n\r";

            // Adds the TreeMan rule on top of any earlier result. Drinks are 4 for 3+3 and 2
            // otherwise; for 3+3 the header stays Give while the TreeMan text is appended.
            if (Dice1Val == 3 || Dice2Val == 3 || (Dice1Val + Dice2Val) == 3)
            {
                NumberOfDrinks = ((Dice1Val + Dice2Val) == 6) ? 4 : 2;

                // Only total 3 has no header from the table, so it gets the TreeMan header.
                if ((Dice1Val + Dice2Val) == 3)
                {
                    txtMessageHead.text = LocalizerThreeMan.Get.TreeMan;
                }

                txtMessage.text += LocalizerThreeMan.Get.rules_TreeMan(NumberOfDrinks) + " \n\r \n\r";
            }

        }
        else
        {
            // The first roll with a 3 on a die, or a total of 3, turns on the full rules for later
            // turns.
            if (Dice1Val == 3 || Dice2Val == 3 || (Dice1Val + Dice2Val) == 3)
            {
                SelectedAThreeman = true;
                txtMessageHead.text = LocalizerThreeMan.Get.PickATreeman;
                txtMessage.text = LocalizerThreeMan.Get.rules_PickATreeman + " \n\r \n\r";

            }
            else
            {
                txtMessageHead.text = LocalizerThreeMan.Get.Skip;
                txtMessage.text = LocalizerThreeMan.Get.rules_Skip+ " \n\r \n\r";
            }
        }

        if (AudioIsOn == true)
            RollDoneAudio.GetComponent<AudioSource>().Play();

        txtMessage.text += LocalizerThreeMan.Get.NextPlayer;
        MessagePanel.SetActive(true);

        // Clears the guard so the next RollTheDice can start a roll.
        DO_NOTHING = false;
    }


    #region Settings
    public void SettingsButton()
    {
        // Records this scene under "LastScene" so the Settings scene can read it.
        PlayerPrefs.SetString("LastScene", "ThreeMan");
        SceneManager.LoadScene("Settings");
    }
    #endregion

    #region Back
    public void BackButton()
    {

        if (RatePanel.GetComponent<RateGame>().CheckRatePop() == true)
        {
            RatePanel.SetActive(true);
        }
        else
        {
            // No overlay is shown here before the ad coroutines start, unlike the wheel screen's
            // back button.
            StartCoroutine(_AdsManager.GetComponent<AdsController>().ShowAd());
            StartCoroutine(_AdsManager.GetComponent<AdsController>().WaitForAd("Menu"));
        }

    }
#endregion

    #region BottomSoundButton
    // Toggle audio on or off.
    public void SetAudio()
    {
        // Stores the inverted value before flipping the field; the same key is shared with the
        // wheel screen.
        var b = AudioIsOn ? 0 : 1;
        PlayerPrefs.SetInt("AudioOn", b);
        AudioIsOn = !AudioIsOn;

        CheckSoundBtn();
    }

    // Show correct image depending on if audio is on.
    void CheckSoundBtn()
    {
        if (AudioIsOn == true)
        {
            btnSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("sound");
        }
        else
        {
            btnSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("nosound");
        }

    }
#endregion
}
