using UnityEngine;

/// <summary>
/// Language picker. Each child of Button is one language, and a child's index is the language id.
/// </summary>
public class MenuLanguage : MonoBehaviour {												// Script view Language of Game 

	public static MenuLanguage menuLanguage;

	public GameObject Button;																// Active object Language of Game

	public GameObject Button_Back;															// Button Back (back screen MenuHome)
	public GameObject Button_Play;															// Button Play (back screen MenuHome)
	
	void Awake() {
		menuLanguage = this;
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when the key is missing, so on first run the first child,
	/// English, is marked as chosen.
	/// </summary>
	void Start () {
		setIconChooseONOFF(PlayerPrefs.GetInt("languageID"));
	}

	/// <summary>
	/// Every child must have at least two children, because child 1 is the check icon. If idIn is
	/// outside the child range, no icon is shown.
	/// </summary>
	public void setIconChooseONOFF(int idIn) {											    // Show Icon Active (Icon is Icon Active when click to call Language)
		for (int i=0; i<Button.transform.childCount; i++) {
			if (i != idIn) {
				Button.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
			}
			else {
				Button.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(true);
			}
		}
	}
	
	public void languageItem(int id) {													    // Click Button Language => Show name language game
		LanguageController.language.setLanguage(id);									    // Set value language game
		SoundController.SoundCtl.soundInButton();											// Play sound when click button
		// id must be a valid child index. Otherwise GetChild throws, and the steps after this line
		// do not run.
		StartCoroutine(MenuController.DelayButton(Button.transform.GetChild(id).transform.gameObject));
		setIconChooseONOFF(id);
		PlayerPrefs.SetInt("languageID",id);
		GameController.Main.category_language_Init();
	}
}
