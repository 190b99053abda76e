/*
 * Spins a bottle to one of 18 positions 20 degrees apart, using a randomly chosen animation curve.
 * In built-in mode it then offers Truth and Dare buttons that draw unused entries from
 * LocalizerSpinTheBottle. spinning blocks taps while the SpinBottle coroutine runs, and DO_NOTHING
 * blocks them from the end of a built-in spin until DismissNote. In own-rules mode the buttons
 * never appear, and the next tap may spin right away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class SpinTheBottle : MonoBehaviour 
{
	List<string> sUsedDares = new List<string> ();
	List<string> sUsedTruths = new List<string> ();

	public bool UsePredefined = true; 

	bool spinning = false;
	bool DO_NOTHING = false;

	/// <summary>
	/// 360/18 is integer division and gives exactly 20 degrees per position.
	/// </summary>
	float anglePerItem;
	int randomTime;
	int itemNumber;
	/// <summary>
	/// These are the last two landing positions, used to keep a spin from repeating either one.
	/// </summary>
	int lastItemNumber;
	int secondToLastItemNumber;

	public List<AnimationCurve> animationCurves;
	public GameObject ButtonHolder;
	public GameObject PanelHeader;
	public GameObject MessagePanel;
	public GameObject PanelStartup;

	public GameObject Audio_SpinBottle, Audio_Popup;
	public GameObject RatePanel, _AdsManager, _HideItAll;

	public Text txtHeader, txtMessage, txtTruth, txtDare, txtBack, txtStartHead, txtStartMsg, txtBuiltIn, txtOwnRules;

	public Button btnSound;
	public bool AudioIsOn = true;

	// Use this for initialization
	void Start () 
	{
		AudioIsOn = PlayerPrefs.GetInt ("AudioOn", 1) == 1 ? true : false;
		CheckSoundBtn ();
		txtBack.text = LocalizerSpinTheBottle.Get.BtnBack;
		txtTruth.text = LocalizerSpinTheBottle.Get.Truth;
		txtDare.text = LocalizerSpinTheBottle.Get.Dare;

		txtStartHead.text = LocalizerMain.Get.Title_SpinTheBottle;
		txtStartMsg.text = LocalizerSpinTheBottle.Get.StartupMsg;
		txtBuiltIn.text = LocalizerSpinTheBottle.Get.BuiltIn;
		txtOwnRules.text = LocalizerSpinTheBottle.Get.OwnRules;

		anglePerItem = 360/18;
		lastItemNumber = 0;
		secondToLastItemNumber = 0;
		spinning = false;
		ButtonHolder.SetActive(false);
		MessagePanel.SetActive (false);
		DO_NOTHING = false;
		Debug.Log ("Dares: " + LocalizerSpinTheBottle.Get.Dares.Count + " - Truths: " + LocalizerSpinTheBottle.Get.Questions.Count);
	}

	public void SelectGameType(int GameType)
	{
		// Any value other than 1 selects own-rules mode.
		if (GameType == 1) {
			UsePredefined = true;
		} else {
			UsePredefined = false;
		}
		PanelStartup.SetActive (false);
	}

	public void SpinStarter(){
		// A tap while the bottle still spins is ignored.
		if (DO_NOTHING == false && spinning == false) {
			// randomTime, from 1 to 3, is both the number of full turns and the spin's duration in
			// seconds.
			randomTime = UnityEngine.Random.Range(1, 4);
			itemNumber = UnityEngine.Random.Range(0, 18);
			// While the last position is 0, the repeat check is skipped, so the next spin may land
			// anywhere, 0 included. Otherwise the loop redraws until the result differs from both
			// of the last two positions.
			if (lastItemNumber != 0) { 
				while ((itemNumber == lastItemNumber) || (secondToLastItemNumber == itemNumber)) { 
					itemNumber = UnityEngine.Random.Range(0, 18); 
				} 
			} 
			// Example: randomTime 2 and itemNumber 5 give 720 + 100 = 820.
			float maxAngle = 360 * randomTime + (itemNumber * anglePerItem);
			secondToLastItemNumber = lastItemNumber;
			lastItemNumber = itemNumber;
			PlayAudio (1);
			StartCoroutine (SpinBottle(randomTime, maxAngle));
		}
	}

	IEnumerator SpinBottle(float time,float maxAngle){
		spinning = true;
		float timer =0.0f;
		float startAngle = transform.eulerAngles.z;
		// Subtracting the current angle turns the target into an absolute end angle. Starting from
		// 40 degrees, 820 becomes 780, then 1140 because it exceeds 100. The spin then ends at
		// 1180, which is 100 modulo 360, so it still lands on position 5.
		maxAngle = maxAngle-startAngle;
		if (maxAngle > 100) {
			maxAngle += 360;
		}
		int animationCurveNumber = UnityEngine.Random.Range(0,animationCurves.Count);
		Debug.Log ("Animation Curve No. : " + animationCurveNumber);
		while(timer<time){
			// The curve is sampled over 0 to 1 of the elapsed time, so its shape sets the easing.
			// The assignment after the loop snaps to the exact end angle, because the last frame's
			// sample can stop short.
			float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer/time);
			transform.eulerAngles = new Vector3(0.0f,0.0f,angle+startAngle);
			timer += Time.deltaTime;
			yield return 0;
		} 
		transform.eulerAngles = new Vector3(0.0f,0.0f,maxAngle+startAngle);
		spinning = false;
		StopSpinAudio ();
		if (UsePredefined == true ) {
			DO_NOTHING = true;
			ButtonHolder.SetActive (true);
		} 
	}

	public void Truth()
	{
		PlayAudio (2);
		txtHeader.text = LocalizerSpinTheBottle.Get.Truth;
		txtMessage.text = LoadNewTruth() + " \n\r \n\r" + LocalizerSpinTheBottle.Get.TapToContinue;
		MessagePanel.SetActive (true);
		ButtonHolder.SetActive(false);
		PanelHeader.GetComponent<Image> ().color = new Color32 (0, 160, 0, 210);
	}

	public void Dare()
	{
		PlayAudio (2);
		txtHeader.text = LocalizerSpinTheBottle.Get.Dare;
		txtMessage.text = LoadNewDare() + " \n\r \n\r" + LocalizerSpinTheBottle.Get.TapToContinue;
		MessagePanel.SetActive (true);
		ButtonHolder.SetActive(false);
		PanelHeader.GetComponent<Image> ().color = new Color32 (175, 0, 0, 210);
	}

	public void DismissNote()
	{
		DO_NOTHING = false;
		MessagePanel.SetActive (false);
		ButtonHolder.SetActive(false);
	}

	private string LoadNewTruth()
	{
		// Except drops used and duplicate entries. When none remain, the used list is cleared and
		// the full set is offered again. An empty source list makes the index lookup throw.
		List<string> val = LocalizerSpinTheBottle.Get.Questions.Except (sUsedTruths).ToList ();
		int num = val.Count;
		if (num == 0) {
			sUsedTruths.Clear ();
			val = LocalizerSpinTheBottle.Get.Questions.Except (sUsedTruths).ToList ();
			num = val.Count;
		}
		string ran_prop = val[UnityEngine.Random.Range(0, num)];
		sUsedTruths.Add (ran_prop);
		return ran_prop;
	}

	private string LoadNewDare()
	{
		// Uses the same cycle as truths, over a separate used list.
		List<string> val = LocalizerSpinTheBottle.Get.Dares.Except (sUsedDares).ToList ();
		int num = val.Count;
		if (num == 0) {
			sUsedDares.Clear ();
			val = LocalizerSpinTheBottle.Get.Dares.Except (sUsedDares).ToList ();
			num = val.Count;
		}
		string ran_prop = val[UnityEngine.Random.Range(0, num)];
		sUsedDares.Add (ran_prop);
		return ran_prop;
	}

	public void BackButton() {
		// Follows the same flow as in NeverHaveIEver, except that _HideItAll is activated before
		// the ad coroutines start.
		if (RatePanel.GetComponent<RateGame> ().CheckRatePop () == true) {
			RatePanel.SetActive (true);
		} else {
			_HideItAll.SetActive (true);
			StartCoroutine (_AdsManager.GetComponent<AdsController> ().ShowAd ());
			StartCoroutine (_AdsManager.GetComponent<AdsController> ().WaitForAd ("Menu"));
		}
	}

	public void SettingsButton()
	{
		PlayerPrefs.SetString ("LastScene", "SpinTheBottle");
		SceneManager.LoadScene ("Settings");
	}

	void PlayAudio(int AudioID)
	{
		if (AudioIsOn == true) {
			switch (AudioID) {
			case 1: 
				Audio_SpinBottle.GetComponent<AudioSource> ().Play ();
				break;
			case 2: 
				Audio_Popup.GetComponent<AudioSource> ().Play ();
				break;
			case 3: 
				break;
			default:
				break;
			}
		}
	}

	void StopSpinAudio()
	{
		// Stops whatever plays, also when sound was switched off during the spin.
		if (Audio_SpinBottle.GetComponent<AudioSource> ().isPlaying == true) {
			Audio_SpinBottle.GetComponent<AudioSource> ().Stop ();
		}
	}

	public void SetAudio()
	{
		// Stores the opposite of the current state and then flips the field, so the saved key and
		// the field agree afterwards.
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
}
