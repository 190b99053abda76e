/*
 * Settings scene. Labels come from LocalizerMain, the chosen language code is kept in "LangID" and
 * marked by bolding its button, and the audio toggle mirrors "AudioOn". BackButton returns to the
 * scene name that the game scenes stored in "LastScene", falling back to Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsHandler : MonoBehaviour 
{
	public Text txtHeader, txtSelectLng, txtBack, txtAudio, txtActivated;
	public Button btnEnglish, btnDanish, btnFaroese, btnDeutsch, btnNorwegian;
	public Toggle toggleAudio;
	public GameObject Audio_Pop;
	/// <summary>
	/// Loaded from "AudioOn" in Start; it gates the pop sound in every handler.
	/// </summary>
	bool AudioIsOn = true;

	// Use this for initialization
	void Start () 
	{
		AudioIsOn = PlayerPrefs.GetInt ("AudioOn", 1) == 1 ? true : false;
		txtHeader.text = LocalizerMain.Get.Settings;
		txtSelectLng.text = LocalizerMain.Get.SelectLanguage;
		txtBack.text = LocalizerMain.Get.btnBack;
		txtAudio.text = LocalizerMain.Get.Audio;
		txtActivated.text = LocalizerMain.Get.Activated;
		toggleAudio.isOn = AudioIsOn;
		SetLangStyle ();
	}

	#region ButtonsMethods 

	public void BackButton()
	{
		if (AudioIsOn == true) {
			Audio_Pop.GetComponent<AudioSource> ().Play ();
		}
		SceneManager.LoadScene (PlayerPrefs.GetString ("LastScene", "Menu"));
	}

	#endregion

	#region Languages And Defaults

	void SetLangStyle()
	{
		// Resetting all buttons first leaves only one bold after a change.
		ResetLangStyles ();
		// With no stored LangID, the system language picks the default. Any code not matched here,
		// "SV" included, bolds the English button.
		switch (PlayerPrefs.GetString ("LangID", GetDefaultLanguage ())) 
		{
		case "DA":
			btnDanish.GetComponentInChildren<Text> ().fontStyle = FontStyle.Bold;
			break;
		case "DE":
			btnDeutsch.GetComponentInChildren<Text> ().fontStyle = FontStyle.Bold;
			break;
		case "FO":
			btnFaroese.GetComponentInChildren<Text> ().fontStyle = FontStyle.Bold;
			break;
		case "NO":
			btnNorwegian.GetComponentInChildren<Text> ().fontStyle = FontStyle.Bold;
			break;
		default:
			btnEnglish.GetComponentInChildren<Text> ().fontStyle = FontStyle.Bold;
			break;
		}
	}

	void ResetLangStyles()
	{
		btnEnglish.GetComponentInChildren<Text> ().fontStyle = FontStyle.Normal;
		btnDanish.GetComponentInChildren<Text> ().fontStyle = FontStyle.Normal;
		btnFaroese.GetComponentInChildren<Text> ().fontStyle = FontStyle.Normal;
		btnDeutsch.GetComponentInChildren<Text> ().fontStyle = FontStyle.Normal;
		btnNorwegian.GetComponentInChildren<Text> ().fontStyle = FontStyle.Normal;
	}

	private static string GetDefaultLanguage()
	{
		SystemLanguage systemLanguage = Application.systemLanguage;
		switch (systemLanguage)
		{
		case SystemLanguage.Danish:
			return "DA";
		case SystemLanguage.Faroese:
			return "FO";
		case SystemLanguage.Norwegian:
			return "NO";
		case SystemLanguage.German:
			return "DE";
		case SystemLanguage.Swedish:
			return "SV";
		default:
			return "EN";
		}
	}

	public void SetLang(string LangKey)
	{
		if (AudioIsOn == true) {
			Audio_Pop.GetComponent<AudioSource> ().Play ();
		}
		// LangID is stored before the labels are reassigned, so they are read again after the
		// change without reloading the scene.
		PlayerPrefs.SetString("LangID", LangKey);
		SetLangStyle ();
		txtHeader.text = LocalizerMain.Get.Settings;
		txtSelectLng.text = LocalizerMain.Get.SelectLanguage;
		txtBack.text = LocalizerMain.Get.btnBack;
		txtAudio.text = LocalizerMain.Get.Audio;
		txtActivated.text = LocalizerMain.Get.Activated;
	}

	public void SetAudio()
	{
		// Unlike the toggling SetAudio in the game scenes, this copies the toggle's state. The pop
		// sound plays only when sound is switched on.
		AudioIsOn = toggleAudio.isOn == true ? true : false;
		if (AudioIsOn == true) {
			Audio_Pop.GetComponent<AudioSource> ().Play ();
		}
		int setEnabled = toggleAudio.isOn == true ? 1 : 0;
		PlayerPrefs.SetInt ("AudioOn", setEnabled);
	}

	#endregion

}
