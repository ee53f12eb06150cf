using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Controller for the home menu. Each button handler plays the click sound and the button press
/// effect first, then does its real work in a short delayed coroutine so the effect can play before
/// the screen changes.
/// </summary>
public class MenuHome : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so other scripts should not read it before this object has woken.
	/// </summary>
	public static MenuHome menuHome;
	
	public GameObject Button_Start;									// Menu button Play Game
	public GameObject Button_ShareFacebook;						// Menu button Share Facebook
	public GameObject Button_ShareTwitter;							// Menu button Share Twiter
	public GameObject Button_HighScore;								// Menu button Score Rank						
	public GameObject Button_Rate;								    // Menu button Rate
	
	public GameObject Button_LanguageEN;							// Menu Button EN
	public GameObject Button_LanguageGE;							// Menu Button GE
	public GameObject Button_LanguageFR;							// Menu Button FR
	
	public GameObject iconChooseEN;								// icon choose english
	public GameObject iconChooseGE;								// icon choose german
	public GameObject iconChooseFR;								// icon choose frenh
	
	public GameObject Button_MoreGame;   							// Menu button More Game	               

	
	public Image ImgButton_Rate;         							// Image button rate
	public Image ImgButton_MoreGame;     							// Image button more game										
	
	public Sprite BtnRate_English;									// Image button rate with English Language
	public Sprite BtnRate_German;                    				// Image button rate with German Language
	public Sprite BtnRate_French;			         				// Imgage button rate with French Language
	
	public Sprite BtnMore_English;           						// Image button more game with English Language
	public Sprite BtnMore_German;            						// Image button more game with German Language
	public Sprite BtnMore_French;            						// Image button more game with French Language
	
	/// <summary>
	/// Registers the single instance. A second MenuHome in the scene would overwrite this
	/// reference.
	/// </summary>
	void Awake() {
		menuHome = this;
	}
	
	
	public void btnStart() {																								// When click button Start => Hide MenuHome & Show MenuCategory
		SoundController.SoundCtl.soundInButton();																			// Play Sound when click Button
		StartCoroutine(MenuController.DelayButton(Button_Start));															// Delay effect on the clicked button
		StartCoroutine(DelayBtnPlay());
		// The value is saved right away, before the delayed screen switch, so the Android back
		// handler reads the new screen even during the 0.1 s delay.
		PlayerPrefs.SetInt("ScreenCurrent",2);																				// Save screen current when listen event click back in Android
	}
	
	IEnumerator DelayBtnPlay() {
		yield return new WaitForSeconds(.1f);
		MenuController.Menu.MenuHome_Hide();
		MenuController.Menu.menuCategory_Show();
	}
	
	public void btnShareLink_Facebook() {									// When click button share Facebook => Call method shareFBLink in Script GameController
		SoundController.SoundCtl.soundInButton();							// Play Sound when click Button
		StartCoroutine(MenuController.DelayButton(Button_ShareFacebook));	// Delay effect on the clicked button
		GameController.Main.shareFBLink();
	}
	public void btnShareLink_Twitter() {									// When click button share Twitter => Call method sharetwitterLink in Script GameController
		SoundController.SoundCtl.soundInButton();							// Play Sound when click Button
		StartCoroutine(MenuController.DelayButton(Button_ShareTwitter));	// Delay effect on the clicked button
		GameController.Main.shareTwitterLink();
	}
	
	public void btnHighScore() {											// When click button High Score => Show leaderboard
		SoundController.SoundCtl.soundInButton();							// Play Sound when click Button
		StartCoroutine(MenuController.DelayButton(Button_HighScore));
		GameServices.gameservices.showLeaderBoard();
	}
	
	public void btnRate() {													// When click button Rate => Open app page in store
		SoundController.SoundCtl.soundInButton();							// Play Sound when click Button
		StartCoroutine(MenuController.DelayButton(Button_Rate));
		StartCoroutine(DelayBtnRateGame());
	}
	
	IEnumerator DelayBtnRateGame() {
		// This delay is longer than the others (0.3 s) so the press effect is seen before the app
		// leaves for the store page.
		yield return new WaitForSeconds(.3f);
		Application.OpenURL(GameController.Main.androidAppUrl);
	}
	
	public void btnLanguage_English() {										// When click button Language English => Show Language English
		SoundController.SoundCtl.soundInButton();
		StartCoroutine(MenuController.DelayButton(Button_LanguageEN));
		StartCoroutine(Delay_btnLanguage_English());
	}
	
	IEnumerator Delay_btnLanguage_English() {
		yield return new WaitForSeconds(.1f);
		// The index passed here must match the one saved to "languageID" and the child order used
		// by MenuLanguage.setIconChooseONOFF.
		LanguageController.language.setLanguage(0);
		PlayerPrefs.SetInt("languageID",0);
		GameController.Main.category_language_Init();

		// The English handler calls setButtonLangFrench, and the French handler calls
		// setButtonLangEnglish. See the notes on those two methods for what each one sets.
		setButtonLangFrench();
	}
	
	public void btnLanguage_French() {									    // When click button Language French => Show Language French
		SoundController.SoundCtl.soundInButton();
		StartCoroutine(MenuController.DelayButton(Button_LanguageFR));
		StartCoroutine(Delay_btnLanguage_French());
	}
	
	IEnumerator Delay_btnLanguage_French() {
		yield return new WaitForSeconds(.1f);
		// French uses index 2. Index 1 is not set anywhere in this class, even though a German
		// button exists.
		LanguageController.language.setLanguage(2); 
		PlayerPrefs.SetInt("languageID",2);
		GameController.Main.category_language_Init();
		setButtonLangEnglish();
	}
	
	public void btnMoreGame() {												// When click button more game => Open more apps page							
		SoundController.SoundCtl.soundInButton();
		StartCoroutine(MenuController.DelayButton(Button_MoreGame));
		StartCoroutine(DelayBtnMoreGame());
	}
	
	IEnumerator DelayBtnMoreGame() {
		yield return new WaitForSeconds(.1f);
		Application.OpenURL(GameController.Main.androiMoreAppUrl);
	}
	
	/// <summary>
	/// Sets the buttons and sprites to the French state: English stays clickable, French is
	/// disabled, and the French rate and more-games sprites are shown.
	/// </summary>
	public void setButtonLangEnglish() {
		Button_LanguageEN.GetComponent<Button>().interactable = true;
		Button_LanguageFR.GetComponent<Button>().interactable = false;
		
		ImgButton_Rate.sprite = BtnRate_French;
		ImgButton_MoreGame.sprite = BtnMore_French;
	}
	/// <summary>
	/// Sets the buttons and sprites to the English state: French stays clickable, English is
	/// disabled, and the English sprites are shown.
	/// </summary>
	public void setButtonLangFrench() {
		Button_LanguageEN.GetComponent<Button>().interactable = false;
		Button_LanguageFR.GetComponent<Button>().interactable = true;
		
		ImgButton_Rate.sprite = BtnRate_English;
		ImgButton_MoreGame.sprite = BtnMore_English;
	}
	/// <summary>
	/// Sets the buttons and sprites to the German state: English and French both stay clickable,
	/// and the German sprites are shown.
	/// </summary>
	public void setButtonLangGerman() {
		Button_LanguageEN.GetComponent<Button>().interactable = true;
		Button_LanguageFR.GetComponent<Button>().interactable = true;
		
		ImgButton_Rate.sprite = BtnRate_German;
		ImgButton_MoreGame.sprite = BtnMore_German;
	}
}
