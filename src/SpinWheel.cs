/*
 * Runs a prize wheel: a spin picks a random prize index, rotates the wheel to that slot and then
 * shows the prize's localized header and rule text. SpinStarter chooses the landing slot and
 * number of full turns, and hands both to the SpinTheWheel coroutine. The coroutine eases the
 * rotation along a random animation curve, then calls SendMSG with the prize value at that slot.
 * The spinning flag, shared between the starter and the coroutine, blocks a new spin until the
 * current one has ended. Sound playback follows an "AudioOn" PlayerPrefs flag that SetAudio
 * toggles and persists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SpinWheel : MonoBehaviour
{
    #region Variables
    private bool spinning;
    /// <summary>
    /// Value per wheel slot, indexed by landing slot; each value picks a case in SendMSG, so
    /// entries must be 1 to 18 to get a message.
    /// </summary>
    public List<int> prize;
    public List<AnimationCurve> animationCurves;

    /// <summary>
    /// Degrees one slot covers, set in Start from the slot count.
    /// </summary>
    private float anglePerItem;
    private int randomTime;
    private int itemNumber;

    /// <summary>
    /// The last two landing slots, both -1 until spins have happened, so a spin never repeats
    /// either of them.
    /// </summary>
    private int lastItemNumber;
    private int secondToLastItemNumber;

    public Image imgWinner;
    public Image imgWinnerHeader;
    public Text txtWinner;
    public Text txtWinHeader;

    public Text txtBack;

    /// <summary>
    /// Slot labels filled by SetPrizeTexts; label pN carries the same localized header that SendMSG
    /// shows for prize value N.
    /// </summary>
    public Text p1;
    public Text p2;
    public Text p3;
    public Text p4;
    public Text p5;
    public Text p6;
    public Text p7;
    public Text p8;
    public Text p9;
    public Text p10;
    public Text p11;
    public Text p12;
    public Text p13;
    public Text p14;
    public Text p15;
    public Text p16;
    public Text p17;
    public Text p18;

    public GameObject Audio_SpinWheel;
    public GameObject Audio_Notify;
    public GameObject Audio_GoodThing;
     
    public GameObject RatePanel;
    public GameObject _AdsManager;
    public GameObject _HideItAll;

    private bool AudioIsOn;

    /// <summary>
    /// Kept between spins, so a prize value with no matching case shows the previous result text
    /// again.
    /// </summary>
    private string message = string.Empty;
    private string headermsg = string.Empty;

    public Button btnSound;
    #endregion

    #region Unity load
    void Start()
    {
        // A missing key reads as 1, so sound starts on.
        AudioIsOn = PlayerPrefs.GetInt("AudioOn", 1) == 1 ? true : false;
        CheckSoundBtn();
        txtBack.text = LocalizerSpinTheWheel.Get.BtnBack;

        SetPrizeTexts();

        lastItemNumber = -1;
        secondToLastItemNumber = -1;

        spinning = false;
        // With 18 slots this is 360 / 18 = 20 degrees per slot.
        anglePerItem = 360 / prize.Count;

        // The result panel starts hidden and only SendMSG turns it back on.
        HideMessage();
    }
    #endregion

    #region Settings
    public void SettingsButton()
    {
        // Records this scene under "LastScene" before switching, so the Settings scene can read
        // it.
        PlayerPrefs.SetString("LastScene", "Roulette");
        SceneManager.LoadScene("Settings");
    }
#endregion

    #region Back
    public void BackButton()
    {
        // A true answer from the rate check shows the rate panel in place of the ad and menu path.
        if (RatePanel.GetComponent<RateGame>().CheckRatePop() == true)
        {
            RatePanel.SetActive(true);
        }
        else
        {
            // Shows the _HideItAll overlay before both ad coroutines start on the ads controller,
            // which gets "Menu" as its scene argument.
            _HideItAll.SetActive(true);
            StartCoroutine(_AdsManager.GetComponent<AdsController>().ShowAd());
            StartCoroutine(_AdsManager.GetComponent<AdsController>().WaitForAd("Menu"));

        }

    }

    #endregion

    #region Methods.

    /// <summary>
    /// Hides all four result elements; turned on again only by SendMSG after a spin.
    /// </summary>
    public void HideMessage()
    {
        imgWinnerHeader.enabled = false;
        imgWinner.enabled = false;
        txtWinner.enabled = false;
        txtWinHeader.enabled = false;
    }
    public void SpinStarter()
    {
        // A tap while the wheel still turns is ignored.
        if (spinning)
        {
            return;
        }

        // Start audio.
        PlayAudio(3);

        // Randomize the time and the item that we land on.
        randomTime = UnityEngine.Random.Range(1, 4);
        // An upper bound of prize.Count is exclusive for ints, so this is a valid slot index.
        itemNumber = UnityEngine.Random.Range(0, prize.Count);

        // On the first spin there is no history, so any slot is allowed.
        if (lastItemNumber != -1)
        {
            // Redraws until the slot differs from both of the last two results;
            // secondToLastItemNumber is -1 after one spin and so matches nothing.
            while (itemNumber == lastItemNumber || itemNumber == secondToLastItemNumber)
            {
                itemNumber = UnityEngine.Random.Range(0, prize.Count);
            }
        }

        // With randomTime 2, slot 5 and 20 degrees per slot, this is 720 + 100 = 820 degrees, an
        // absolute target that ends at 100 degrees.
        float angle = (360 * randomTime) + (itemNumber * anglePerItem); 

        // History shifts here, at the start of the spin, not when the wheel stops.
        secondToLastItemNumber = lastItemNumber;
        lastItemNumber = itemNumber;
        // The duration is 2, 4 or 6 seconds, two seconds per full turn.
        StartCoroutine(SpinTheWheel(2 * randomTime, angle));
    }


    /// <summary>
    /// Starts at StartCoroutine and runs up to its first yield at once, so spinning is already true
    /// when SpinStarter returns.
    /// </summary>
    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;

        float timer = 0f;
        float startAngle = transform.eulerAngles.z;
        // Turns the absolute target into an amount to rotate from the current angle. Because
        // eulerAngles.z is below 360 and the target is at least 360, the amount is always
        // positive. For a start of 100 and a target of 820, the wheel turns 720 degrees and ends
        // at 100 again.
        maxAngle = maxAngle - startAngle;

        // A random curve is picked each spin, so the easing changes while the landing slot does
        // not.
        int animationCurveNumber = UnityEngine.Random.Range(0, animationCurves.Count);

        // timer / time stays in [0, 1) inside the loop; yield return 0 waits one frame.
        while (timer < time)
        {

            // Rotate the wheel
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            transform.eulerAngles = new Vector3(0, 0, angle + startAngle);

            timer += Time.deltaTime;
            yield return 0;
        }

        // Snaps to the exact target, because the last frame's curve sample stops short of 1 and
        // the curve's own end value may differ.
        transform.eulerAngles = new Vector3(0, 0, maxAngle + startAngle);
        spinning = false;

        // itemNumber is unchanged during the spin because SpinStarter returns early while spinning
        // is true.
        SendMSG(prize[itemNumber]);
        Debug.Log("Prize: " + prize[itemNumber]);
    }


    /// <summary>
    /// Label order must match the case order in SendMSG, since the prize value N and label pN name
    /// the same outcome.
    /// </summary>
    void SetPrizeTexts()
    {
        p1.text = LocalizerSpinTheWheel.Get.Give;
        p2.text = LocalizerSpinTheWheel.Get.Drink;
        p3.text = LocalizerSpinTheWheel.Get.Cheers;
        p4.text = LocalizerSpinTheWheel.Get.Drink;
        p5.text = LocalizerSpinTheWheel.Get.Give;
        p6.text = LocalizerSpinTheWheel.Get.RuleGame;
        p7.text = LocalizerSpinTheWheel.Get.Give;
        p8.text = LocalizerSpinTheWheel.Get.CategoryGame;
        p9.text = LocalizerSpinTheWheel.Get.Unlucky;
        p10.text = LocalizerSpinTheWheel.Get.Skip;
        p11.text = LocalizerSpinTheWheel.Get.Drink;
        p12.text = LocalizerSpinTheWheel.Get.GiveTake;
        p13.text = LocalizerSpinTheWheel.Get.Give;
        p14.text = LocalizerSpinTheWheel.Get.GiveTake;
        p15.text = LocalizerSpinTheWheel.Get.Drink;
        p16.text = LocalizerSpinTheWheel.Get.Give;
        p17.text = LocalizerSpinTheWheel.Get.Skip;
        p18.text = LocalizerSpinTheWheel.Get.Copycat;
    }
    /// <summary>
    /// Sets the result header and body from the prize value, plays the result sound and shows the
    /// result panel. Numbers passed to the rule formatters are fixed per case.
    /// </summary>
    void SendMSG(int i) {

        switch (i) {
            case 1: 
                        headermsg = LocalizerSpinTheWheel.Get.Give;
                        message = LocalizerSpinTheWheel.Get.rules_Give(3, 1);
                        break;
            case 2:
                        headermsg = LocalizerSpinTheWheel.Get.Drink;
                        message = LocalizerSpinTheWheel.Get.rules_Drink(2);
                break;
            case 3:
                        headermsg = LocalizerSpinTheWheel.Get.Cheers;
                        message = LocalizerSpinTheWheel.Get.rules_Cheers;
                        break;
            case 4: 
                        headermsg = LocalizerSpinTheWheel.Get.Drink;
                        message = LocalizerSpinTheWheel.Get.rules_Drink(99);
                        break;
            case 5: 
                        headermsg = LocalizerSpinTheWheel.Get.Give;
                        message = LocalizerSpinTheWheel.Get.rules_Give(3, 2);
                        break;
            case 6: 
                        headermsg = LocalizerSpinTheWheel.Get.RuleGame;
                        message = LocalizerSpinTheWheel.Get.rules_RuleGame;
                        break;
            case 7: 
                        headermsg = LocalizerSpinTheWheel.Get.Give;
                        message = LocalizerSpinTheWheel.Get.rules_Give(5, 3);
                        break;
            case 8: 
                        headermsg = LocalizerSpinTheWheel.Get.CategoryGame;
                        message = LocalizerSpinTheWheel.Get.rules_CategoryGame;
                        break;
            case 9: 
                        headermsg = LocalizerSpinTheWheel.Get.Unlucky;
                        message = LocalizerSpinTheWheel.Get.rules_Unlucky;
                        break;
            case 10: 
                        headermsg = LocalizerSpinTheWheel.Get.Skip;
                        message = LocalizerSpinTheWheel.Get.rules_Skip;
                        break;
            case 11: 
                        headermsg = LocalizerSpinTheWheel.Get.Drink;
                        message = LocalizerSpinTheWheel.Get.rules_Drink(3);
                        break;
            case 12: 
                        headermsg = LocalizerSpinTheWheel.Get.GiveTake;
                        message = LocalizerSpinTheWheel.Get.rules_GiveTake(3, 3);
                        break;
            case 13: 
                        headermsg = LocalizerSpinTheWheel.Get.Give;
                        message = LocalizerSpinTheWheel.Get.rules_Give(1, 3);
                        break;
            case 14: 
                        headermsg = LocalizerSpinTheWheel.Get.GiveTake;
                        // Chooses between two orderings of the same amounts by whether the current
                        // clock second is odd: second 7 gives (3, 1), second 8 gives (1, 3).
                        message = (System.DateTime.Now.Second % 2) != 0 ? LocalizerSpinTheWheel.Get.rules_GiveTake(3, 1) : LocalizerSpinTheWheel.Get.rules_GiveTake(1, 3);
                        break;
            case 15: 
                        headermsg = LocalizerSpinTheWheel.Get.Drink;
                        message = LocalizerSpinTheWheel.Get.rules_Drink(5);
                        break;
            case 16: 
                        headermsg = LocalizerSpinTheWheel.Get.Give;
                        message = LocalizerSpinTheWheel.Get.rules_Give(4, 3);
                        break;
            case 17: 
                        headermsg = LocalizerSpinTheWheel.Get.Skip;
                        message = LocalizerSpinTheWheel.Get.rules_Skip;
                        break;
            case 18: 
                        headermsg = LocalizerSpinTheWheel.Get.Copycat;
                        message = LocalizerSpinTheWheel.Get.rules_Copycat;
                        break;
        }

        // The Cheers prize (value 3) plays the GoodThing sound; every other value plays Notify.
        int audioID = (i == 3) ? 2 :1 ;

        // The spin sound is stopped before the result sound starts.
        StopSpinAudio();
        PlayAudio(audioID);

        imgWinner.enabled = true;
        imgWinnerHeader.enabled = true;
        txtWinner.enabled = true;
        txtWinHeader.enabled = true;

        // Two "\n\r" breaks separate the rule text from the tap prompt.
        txtWinner.text = message + "\n\r" +"\n\r" + LocalizerSpinTheWheel.Get.TapToContinue;
        txtWinHeader.text = headermsg + "!";

    }
    /// <summary>
    /// Picks one of seven fixed two-line sentence pairs; Range(0, 7) yields 0 to 6, one per case.
    /// </summary>
    string SetSentence()
    {
        int i = UnityEngine.Random.Range(0, 7);

        switch (i)
        {
            default:
            case 0:
                return "-'Jeg har altid nydt det!'" + System.Environment.NewLine +
                   "-'Den er tungere end man lige tror.'";
            case 1:
                return "-'Hvorfor det?'" + System.Environment.NewLine +
                   "-'Mindst 10 om dagen.'";
            case 2:
                return "-'En romantisk cykeltur med Carl-Mar Møller.'" + System.Environment.NewLine +
                   "-'Har du også prøvet det?'";
            case 3:
                return "-'Der er plads til mindst 11 personer!'" + System.Environment.NewLine +
                   "-'Jeg har altid ønsket mig en pony.'";
            case 4:
                return "-'Det kan du sagtens sige!'" + System.Environment.NewLine +
                   "-'Undskyld, jeg lyttede slet ikke.'";
            case 5:
                return "-'Hvad er det?'" + System.Environment.NewLine +
                   "-'Er den altid så stor?'";
            case 6:
                return "-'Hvem har brug for det her?'" + System.Environment.NewLine +
                   "-'Det er det kedeligste jeg nogensinde har hørt!'";
        }

    }
    #endregion

    #region Audio

    /// <summary>
    /// IDs: 1 Notify, 2 GoodThing, 3 SpinWheel; other values and sound off play nothing.
    /// </summary>
    void PlayAudio(int AudioID)
    {
        if (AudioIsOn)
        {
            switch (AudioID)
            {
                case 1:
                    Audio_Notify.GetComponent<AudioSource>().Play();
                    break;
                case 2:
                    Audio_GoodThing.GetComponent<AudioSource>().Play();
                    break;
                case 3:
                    Audio_SpinWheel.GetComponent<AudioSource>().Play();
                    break;

                default:
                    break;
            }
        }
    }
    void StopSpinAudio()
    {
        // Stops whatever plays, also when sound was switched off during the spin.
        if (Audio_SpinWheel.GetComponent<AudioSource>().isPlaying)
        {
            Audio_SpinWheel.GetComponent<AudioSource>().Stop();
        }
        
    }
    #endregion

    #region BottomSoundButton
    // Toggle audio on or off.
    public void SetAudio()
    {
        // Stores the inverted value before flipping the field, so preference and field stay equal;
        // the same key is read by the ThreeMan screen.
        var b = AudioIsOn ? 0 : 1;
        PlayerPrefs.SetInt("AudioOn", b);
        AudioIsOn = !AudioIsOn;

        CheckSoundBtn();
    }

    // Show correct image depending on if audio is on.
    void CheckSoundBtn()
    {
        if(AudioIsOn == true)
        {
            // Sprites "sound" and "nosound" are loaded from a Resources folder each time the
            // button is refreshed.
            btnSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("sound");
        }
        else
        {
            btnSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("nosound");
        }

    }
    #endregion
}
