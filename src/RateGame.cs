/*
 * Decides when to show the rating panel and handles its three buttons. Each button stores its
 * choice in PlayerPrefs and loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RateGame : MonoBehaviour 
{

	public Text RateHead, RateMsg, RateItButton, RateLaterButton, RateNeverButton;

	void Start()
	{
		RateHead.text = LocalizerMain.Get.RateThisApp;
		RateMsg.text = LocalizerMain.Get.RateMsg;
		RateItButton.text = LocalizerMain.Get.RateIt;
		RateLaterButton.text = LocalizerMain.Get.RateLater;
		RateNeverButton.text = LocalizerMain.Get.RateNever;
	}

	public void RateButtonPressed()
	{
		PlayerPrefs.SetInt("hasRated", 1);
		Application.OpenURL("market://details?id=com.SolbeVio.GetDrunkFree");
		SceneManager.LoadScene ("Menu");
	}

	public void DismissRatingPop()
	{
		PlayerPrefs.SetInt("hasRated", 1);
		SceneManager.LoadScene ("Menu");
	}

	public void LaterRatingPop()
	{
		PlayerPrefs.SetInt ("lastRateCount", 0);
		SceneManager.LoadScene ("Menu");
	}

	/// <summary>
	/// Counts calls in "lastRateCount". Starting from 0, calls raise it to 1, 2 and 3, and the
	/// fourth call returns true and resets it, so the panel shows on every fourth back press. Once
	/// "hasRated" is 1, it never shows.
	/// </summary>
	public bool CheckRatePop()
	{
		if (PlayerPrefs.GetInt ("hasRated", 0) == 1) {
			PlayerPrefs.SetInt ("lastRateCount", 0);
			return false;
		}
		 
		if ((PlayerPrefs.GetInt ("lastRateCount", 1)) == 3) {
			PlayerPrefs.SetInt ("lastRateCount", 0);
			return true;
		}
		SetRatePop ();
		return false;
	}


	private void SetRatePop ()
	{
		int val = PlayerPrefs.GetInt ("lastRateCount", 0);
		PlayerPrefs.SetInt ("lastRateCount", (val + 1));

	}
}
