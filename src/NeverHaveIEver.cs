/*
 * Runs a card-flip round of prompts. Each accepted tap draws an unused prompt from
 * LocalizerNeverHaveIEver, plays the flip animation and swaps the card text at its midpoint, or at
 * random shows a cheers image instead. DO_NOTHING blocks taps from btnClick until the LoadAnimated
 * coroutine finishes. Sound on or off is read from and written to the "AudioOn" PlayerPrefs key,
 * which SettingsHandler also uses. The back button first asks RateGame whether to show the rating
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;


public class NeverHaveIEver : MonoBehaviour {

	public Image Pnl;
	public Image Cheers;
	Animation anim_Flip;
	public Text txtQuestion, txtBack, txtTitle, txtRulesHead, txtRulesMsg;

	/// <summary>
	/// Holds the prompts already shown this cycle. They are stored without the "..." prefix, so the
	/// Except in LoadNewQuestion can match them.
	/// </summary>
	List<string> sUsedList = new List<string> ();

	bool DO_NOTHING = false;
	public Button btnSound;
	bool AudioIsOn = true;

	public GameObject Audio_Flip, Audio_Cheer, Audio_Notify, Audio_Pop;

	public GameObject RatePanel, RulesPanel, _AdsManager;
	private int CountSinceLastCheer = 0;

	string question = string.Empty;

	void Start(){
		AudioIsOn = PlayerPrefs.GetInt ("AudioOn", 1) == 1 ? true : false;
		CheckSoundBtn ();
		Cheers.enabled = false;
		txtQuestion.text = LocalizerNeverHaveIEver.Get.TapToStart;
		txtBack.text = LocalizerNeverHaveIEver.Get.BtnBack;
		txtTitle.text = LocalizerNeverHaveIEver.Get.NeverHaveIEver;
		txtRulesHead.text = LocalizerNeverHaveIEver.Get.NeverHaveIEver;
		txtRulesMsg.text = LocalizerNeverHaveIEver.Get.NeverHaveIEverRules + "\n\r" + LocalizerNeverHaveIEver.Get.TapToContinue;
		// CHEERS LANGUAGE CHANGE
		Cheers.sprite = Resources.Load<Sprite> ("cheers_" + PlayerPrefs.GetString ("LangID","EN"));
		ShowRules ();
	}

	void Update(){

	}

	/// <summary>
	/// The text change waits 0.5 s so that it lands mid-flip. A cheer adds another 0.5 s after its
	/// sound, so taps stay blocked for about 1 s, or about 1.5 s with a cheer.
	/// </summary>
	IEnumerator LoadAnimated(bool ischeer = false){
		PlayAudio (1);

		anim_Flip = Pnl.GetComponent<Animation> ();
		anim_Flip.Play ("Flip");
		yield return new WaitForSeconds(0.5f);
		if (ischeer == false) {
			Cheers.enabled = false;
			txtQuestion.text = question;
		} else {
			// The question drawn for this tap is not shown and the previous text stays under the
			// cheers image, yet the question still counts as used.
			Cheers.enabled = true;
		}
		yield return new WaitForSeconds(0.5f);

		if (Cheers.enabled) {
			PlayAudio (2);
			yield return new WaitForSeconds(0.5f);
		}
		DO_NOTHING =false;
	}
		
	private string LoadNewQuestion(){
		// Except also drops duplicates, so a repeated prompt counts once. When every prompt is
		// used, the list resets and drawing starts over. With an empty question list, val stays
		// empty and the index lookup below throws.
		List<string> val = LocalizerNeverHaveIEver.Get.Questions.Except (sUsedList).ToList ();
		int num = val.Count;
		if (num == 0) {
			sUsedList.Clear ();
			val = LocalizerNeverHaveIEver.Get.Questions.Except (sUsedList).ToList ();
			num = val.Count;
		}
		string ran_prop = val[UnityEngine.Random.Range(0, num)];
		sUsedList.Add (ran_prop);
		return "..." + ran_prop;
	}
		
	public void btnClick(){
		if (DO_NOTHING == false) {
			DO_NOTHING = true;
			// A cheer has odds of 1 in 30, or 1 in 8 on the click after exactly 11 non-cheer
			// flips. For example, after 11 plain flips the 12th draws cheerCycle from 0..7. If it
			// isn't 5, the count becomes 12 and the odds go back to 1 in 30.
			int cyclemax = CountSinceLastCheer == 11 ? 8 : 30;
			int cheerCycle = UnityEngine.Random.Range (0, cyclemax); 
			CountSinceLastCheer = cheerCycle == 5 ? 0 : CountSinceLastCheer + 1;
			question = LoadNewQuestion();
			StartCoroutine (LoadAnimated(cheerCycle == 5 ? true : false));
		}
	}

	public void backClick(){
		if (RatePanel.GetComponent<RateGame> ().CheckRatePop () == true) {
			RatePanel.SetActive (true);
		} else {
			StartCoroutine (_AdsManager.GetComponent<AdsController> ().ShowAd ());
			StartCoroutine (_AdsManager.GetComponent<AdsController> ().WaitForAd ("Menu"));
		}

	}

	public void SettingsButton()
	{
		PlayerPrefs.SetString ("LastScene", "NeverHaveIEver");
		SceneManager.LoadScene ("Settings");
	}

	public void SetAudio()
	{
		int setEnabled = AudioIsOn == true ? 0 : 1;
		PlayerPrefs.SetInt ("AudioOn", setEnabled);
		AudioIsOn = AudioIsOn == true ? false : true;
		CheckSoundBtn ();
	}


	void CheckSoundBtn()
	{
		if (AudioIsOn == true) {
			btnSound.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("sound");
		} else {
			btnSound.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("nosound");
		}
	}

	void PlayAudio(int AudioID)
	{
		if (AudioIsOn == true) {
			switch (AudioID) {
			case 1: 
				Audio_Flip.GetComponent<AudioSource> ().Play ();
				break;
			case 2: 
				Audio_Cheer.GetComponent<AudioSource> ().Play ();
				break;
			case 3: 
				Audio_Notify.GetComponent<AudioSource> ().Play ();
				break;
			case 4: 
				Audio_Pop.GetComponent<AudioSource> ().Play ();
				break;
			default:
				break;
			}
		}
	}

	public void DismissRules()
	{
		RulesPanel.SetActive (false);
		PlayAudio (4);
	}

	public void ShowRules()
	{
		RulesPanel.SetActive (true);
		PlayAudio (3);
	}

}
