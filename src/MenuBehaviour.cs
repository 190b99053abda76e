/*
 * Runs the main menu scene. On start it restores the sound setting from PlayerPrefs and fills the
 * menu's text fields through LocalizerMain.Get. triggerMenuBehaviour plays a click when audio is
 * on and loads the scene chosen by an index. SetAudio flips and stores the sound setting and
 * updates the sound button's icon.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;



public class MenuBehaviour : MonoBehaviour {  



	/// <summary>
	/// Dots appended to the loading text; showLoadingAnim cycles them through "...", "." and "..".
	/// </summary>
	private string loadRotater = "...";

	

	public Text txtLoading;

	public Image loadBox;



	public Text txtNeverHaveIEver;

	public Text txtRoulette;

	public Text txtOverUnder;

	public Text txtQuit;

	public Text txtSpinTheBottle;

	public Text txtMainTitle;

	public Text txtThreeMan;

	public GameObject btnNeverEver;



	public GameObject Audio_Click = null ;

	public Button btnSound = null ;

	/// <summary>
	/// Mirrors the "AudioOn" preference (1 on, 0 off); Start replaces this default with the stored
	/// value.
	/// </summary>
	private bool AudioIsOn = true ;



    #region MonoBehaviour Overrides

    private static string GetDefaultLanguage(){



		switch(Application.systemLanguage){

			case SystemLanguage.Danish: return "DA" ;

			case SystemLanguage.English: return "EN" ;

			case SystemLanguage.Faroese: return "FO" ;

			case SystemLanguage.German: return "DE" ;

			case SystemLanguage.Norwegian: return "NO" ;

			case SystemLanguage.Swedish: return "SV" ;

			default: return "EN";

		}

	}



	void Start ()  {

		// A missing preference counts as on; any stored value other than 1 counts as off.
		AudioIsOn = PlayerPrefs.GetInt ("AudioOn", 1) == 1 ? true : false ;

		CheckSoundBtn ();



		this.txtNeverHaveIEver.text		= LocalizerMain.Get.Title_NeverHaveIEver ;

		this.txtRoulette.text 			= LocalizerMain.Get.Title_Roulette ;

		this.txtOverUnder.text 			= LocalizerMain.Get.Title_OverUnder ;

		this.txtSpinTheBottle.text 		= LocalizerMain.Get.Title_SpinTheBottle ;

		this.txtThreeMan.text	 		= LocalizerMain.Get.Title_ThreeMan ;

		this.txtMainTitle.text	 		= LocalizerMain.Get.MainTitle ;

		this.txtQuit.text				= LocalizerMain.Get.QuitApp;



		// The loading overlay stays hidden until a menu choice is made.
		this.loadBox.enabled =  false;

		this.txtLoading.enabled =  false;

	}



	#endregion

	public void triggerMenuBehaviour(int i)	{

		if (AudioIsOn)

		{

			Audio_Click.GetComponent<AudioSource>().Play();

		}



		// Index 0 and any unlisted index load NeverHaveIEver. Index 98 stores "Menu" as LastScene
		// before opening Settings.
		switch (i)	{

		case 0:

		default: SceneManager.LoadScene ("NeverHaveIEver");	break;

		case 1:	SceneManager.LoadScene ("Roulette");		break;

		case 2:	SceneManager.LoadScene ("OverUnder");		break;

		case 3:	SceneManager.LoadScene ("ThreeMan");		break;

		case 4:	SceneManager.LoadScene ("SpinTheBottle");	break;

		case 5: SceneManager.LoadScene ("DrinkRecipes");	break;

		case 98:PlayerPrefs.SetString("LastScene", "Menu"); SceneManager.LoadScene("Settings"); break;

		case 99:Application.Quit();							break;

		}



        // These lines run after LoadScene has been called, so the overlay is shown while the new
        // scene loads. The text keeps loadRotater's current dots.
        this.loadBox.enabled =  true;
        this.txtLoading.enabled =  true;	

		this.txtLoading.text = LocalizerMain.Get.Loading+loadRotater;

	}



	public void SetAudio()

	{

		// Stores the opposite of the current state before flipping it, so the saved value and
		// AudioIsOn agree. For example, when audio is on, 0 is saved and then AudioIsOn becomes
		// false.
		int x = AudioIsOn ? 0: 1 ;

		PlayerPrefs.SetInt("AudioOn", x);

		AudioIsOn = !AudioIsOn ;

		

		CheckSoundBtn ();

	}



	/// <summary>
	/// Loads the "sound" or "nosound" sprite from a Resources folder to match AudioIsOn.
	/// </summary>
	private void CheckSoundBtn()

	{

		if (AudioIsOn)

		{

			btnSound.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("sound");

		} 

		else

		{

			btnSound.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("nosound");

		}

	}



	IEnumerator showLoadingAnim(){

		this.loadBox.enabled =  true;
		this.txtLoading.enabled =  true;	



		int cnt = 0 ;

		// 100 steps of 0.1 seconds animate the dots for about ten seconds of scaled game time.
		while(cnt < 100){

			cnt++;





			if(loadRotater == "..."){

				loadRotater = "." ;

			}else if(loadRotater == "."){

				loadRotater = ".." ;

			}else{

				loadRotater = "..." ;

			}



		

			this.txtLoading.text = LocalizerMain.Get.Loading+loadRotater;

			yield return new WaitForSeconds(0.1f);

		}

	}

}
