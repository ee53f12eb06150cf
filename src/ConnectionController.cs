/*
 * Shows and hides the two no-connection alerts, one raised from gameplay and one from the unlock
 * dialog, and handles their cancel buttons. Cancel returns to gameplay or to the category list and
 * records the new screen in "ScreenCurrent" for GameController's Escape dispatch; both alerts
 * start hidden.
 */
using UnityEngine;

public class ConnectionController : MonoBehaviour {

	public static ConnectionController connectionController;

	public GameObject buttonCancelConnectionHint;
	public GameObject buttonCancelConnectionUnlock;

	void Awake () {
		connectionController = this;
	}

	public void Start(){
		Hide_AlertConnectionHint ();
		Hide_AlertConnectionUnlock ();
	}
	public void Show_AlertConnectionHint(){
		MenuController.Menu.MenuNoConnectionHint.SetActive (true);
	}

	public void Hide_AlertConnectionHint(){
		MenuController.Menu.MenuNoConnectionHint.SetActive (false);
	}

	/// <summary>
	/// Back to gameplay; screen 5 makes Escape call PlayGame.Play.btnMenu.
	/// </summary>
	public void ButtonCancelConnectionHint(){
		
		SoundController.SoundCtl.soundInButton ();
		StartCoroutine (MenuController.DelayButton(buttonCancelConnectionHint));

		Hide_AlertConnectionHint ();
		MenuController.Menu.GamePlay.SetActive (true);

		PlayerPrefs.SetInt ("ScreenCurrent", 5);
	}
		

	public void Show_AlertConnectionUnlock(){
		MenuController.Menu.MenuConnectionUnlock.SetActive (true);
	}

	public void Hide_AlertConnectionUnlock(){
		MenuController.Menu.MenuConnectionUnlock.SetActive (false);
	}


	/// <summary>
	/// Closes the unlock dialog along with the alert, so the player lands on the category list
	/// (screen 2) rather than back in the dialog.
	/// </summary>
	public void ButtonCancelConnectionUnlock(){
		SoundController.SoundCtl.soundInButton ();
		StartCoroutine (MenuController.DelayButton(buttonCancelConnectionUnlock));

		Hide_AlertConnectionUnlock ();
		MenuController.Menu.Confirm_Unlock.SetActive (false);
		MenuController.Menu.menuCategoryContent.SetActive (true);

		PlayerPrefs.SetInt ("ScreenCurrent", 2);
	}

}
