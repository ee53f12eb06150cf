/*
 * Drives the dialog that unlocks categories 6 and 7 by watching interstitial ads. When a
 * connection exists, each OK press adds one to that category's counter in PlayerPrefs and runs a
 * countdown that loads and then shows an ad. Once the counter reaches
 * GameController.Main.countToUnLock, it hands back to MenuCategory. Cancel returns to the category
 * menu, and with no connection OK opens ConnectionController's unlock alert instead. The static
 * instance and flagUnlock are read by GameController's Escape handling, which routes on the
 * "ScreenCurrent" value written here.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ConfirmUnlock : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; callers such as GameController.Update and ConnectionController reach the
	/// dialog only through it.
	/// </summary>
	public static ConfirmUnlock confirmUnlock;

	public GameObject buttonOK;
	public GameObject buttonCancel;

	public Text timeCount;

	public Text countAdsToUnlock;

	/// <summary>
	/// Cleared for the length of the ad countdown; GameController ignores Escape on screen 3 while
	/// it is false.
	/// </summary>
	public bool flagUnlock = true;

	void Awake () {
		confirmUnlock = this;
	}
		
	void Start () {
		MenuController.Menu.Confirm_Unlock.SetActive (false);
		timeCount.text = string.Empty;

		buttonOK.GetComponent<Button> ().interactable = true;
		buttonCancel.GetComponent<Button> ().interactable = true;
	}
	/// <summary>
	/// Refreshes the counter label for the category being checked; a missing key reads as 0, and
	/// ids other than 6 and 7 leave the label as it was.
	/// </summary>
	public void startCheck(){
		if(MenuCategory.menu_Category.currentIDCategoryCheckUnLock == 6){
			countAdsToUnlock.text = PlayerPrefs.GetInt ("Cate06CountLock") + string.Empty;
		}
		if(MenuCategory.menu_Category.currentIDCategoryCheckUnLock == 7){
			countAdsToUnlock.text = PlayerPrefs.GetInt ("Cate07CountLock") + string.Empty;
		}
	}



	/// <summary>
	/// ScreenCurrent is set to 2 at once here and again when the delayed close runs 0.1 s later.
	/// </summary>
	public void	btnCancel(){
		
		SoundController.SoundCtl.soundInButton ();
		StartCoroutine (MenuController.DelayButton(buttonCancel));

		StartCoroutine (DelaybtnCancel());

		PlayerPrefs.SetInt ("ScreenCurrent", 2);
	}
	/// <summary>
	/// The panels switch only after this short wait, not in the same frame as the click.
	/// </summary>
	IEnumerator DelaybtnCancel(){
		yield return new WaitForSeconds(0.1f);
		MenuController.Menu.Confirm_Unlock.SetActive (false);
		MenuController.Menu.menuCategoryContent.SetActive (true);

		PlayerPrefs.SetInt ("ScreenCurrent", 2);
	}
	/// <summary>
	/// Cancel is disabled here and stays off until delayButtonViewsAds ends or doneCheckUnlock
	/// runs, so the dialog cannot be closed mid-countdown by its button.
	/// </summary>
	public void btnOK(){
		
		if (GameController.Main.checkConnection ()) {

			SoundController.SoundCtl.soundInButton ();

			buttonCancel.GetComponent<Button> ().interactable = false;
			StartCoroutine (MenuController.DelayButton (buttonOK));

			if (MenuCategory.menu_Category.currentIDCategoryCheckUnLock == 6) {
				// The label and the unlock test below read the counter just written, so they
				// already show the new value while the countdown started above is still running.
				PlayerPrefs.SetInt ("Cate06CountLock", PlayerPrefs.GetInt ("Cate06CountLock") + 1);
				StartCoroutine (delayButtonViewsAds ());

				countAdsToUnlock.text = PlayerPrefs.GetInt ("Cate06CountLock") + string.Empty;

				// The counter starts at 0, so the countToUnLock-th OK press unlocks, the same rule
				// as MenuCategory; the stored count persists between sessions.
				if (PlayerPrefs.GetInt ("Cate06CountLock") >= GameController.Main.countToUnLock) {
					doneCheckUnlock ();
				}
			}
			if (MenuCategory.menu_Category.currentIDCategoryCheckUnLock == 7) {
				PlayerPrefs.SetInt ("Cate07CountLock", PlayerPrefs.GetInt ("Cate07CountLock") + 1);
				StartCoroutine (delayButtonViewsAds ());

				countAdsToUnlock.text = PlayerPrefs.GetInt ("Cate07CountLock") + string.Empty;

				if (PlayerPrefs.GetInt ("Cate07CountLock") >= GameController.Main.countToUnLock) {
					doneCheckUnlock ();
				}
			}

		} else {
			// ScreenCurrent 4 makes Escape call ConnectionController.ButtonCancelConnectionUnlock
			// while the alert is up.
			MenuController.Menu.Confirm_Unlock.SetActive (false);
			ConnectionController.connectionController.Show_AlertConnectionUnlock ();
			PlayerPrefs.SetInt ("ScreenCurrent", 4);
		}
	}

	/// <summary>
	/// Shows (5) down to (0), one second each, so about six seconds pass before the ad. On the last
	/// pass count is 0, so the label clears and flagUnlock comes back. Then count drops to -1 and
	/// the loop ends, the ad is shown and both buttons are enabled again.
	/// </summary>
	IEnumerator delayButtonViewsAds(){
		flagUnlock = false;

		GameController.Main.LoadInterstitialAd ();

		buttonOK.GetComponent<Button> ().interactable = false;
		int count = 5;
		while (count >= 0) {
			timeCount.text = "(" + count + ")";
			yield return new WaitForSeconds (1.0f);
			if (count == 0) {
				timeCount.text = string.Empty;
				flagUnlock = true;
			}

			count--;
		}

		GameController.Main.ShowInterstitialAd ();
		buttonOK.GetComponent<Button> ().interactable = true;
		buttonCancel.GetComponent<Button> ().interactable = true;

	}

	/// <summary>
	/// Returns to the category list and asks MenuCategory to re-evaluate which categories are
	/// unlocked. It also resets the label and buttons, because the countdown may not have finished.
	/// </summary>
	public void doneCheckUnlock(){
		MenuController.Menu.Confirm_Unlock.SetActive (false);
		MenuController.Menu.menuCategoryContent.SetActive (true);
		MenuCategory.menu_Category.checkUnlockCategory ();

		timeCount.text = string.Empty;
		buttonOK.GetComponent<Button> ().interactable = true;
		buttonCancel.GetComponent<Button> ().interactable = true;
	}



}
