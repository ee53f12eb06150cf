/*
 * Shows the quit confirmation in place of the home menu content and records screen code 9. Cancel
 * restores the home content with code 1, and quit closes the application; each runs after a 0.1
 * second wait that matches the button's press animation.
 */
using UnityEngine;
using System.Collections;

public class MenuConfirmQuit : MonoBehaviour {

	public static MenuConfirmQuit menuConfirmQuit;

	public GameObject Button_Cancel;
	public GameObject Button_Quit;

	void Awake ()
	{
		menuConfirmQuit = this;
	}

	void Start () 
	{
		// Hidden at start, whatever state the scene was saved in.
		MenuController.Menu.MenuConfirmQuit.SetActive (false);
	}

	public void showConfirmQuit()
	{
        SoundController.SoundCtl.soundInButton();
		MenuController.Menu.menuHomeContent.SetActive (false);
		MenuController.Menu.MenuConfirmQuit.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 9);
	}

	public void btnCancel()
	{
        SoundController.SoundCtl.soundInButton();
		StartCoroutine (MenuController.DelayButton (Button_Cancel));
		StartCoroutine (DelaybtnCancel ());

	}

	IEnumerator DelaybtnCancel()
	{
		yield return new WaitForSeconds (0.1f);
		MenuController.Menu.MenuConfirmQuit.SetActive (false);
		MenuController.Menu.menuHomeContent.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 1);
	}

	public void btnQuit()
	{
        SoundController.SoundCtl.soundInButton();
		StartCoroutine (MenuController.DelayButton (Button_Quit));
		StartCoroutine (DelaybtnQuit ());
	}

	IEnumerator DelaybtnQuit()
	{
		yield return new WaitForSeconds (0.1f);
		// Application.Quit has no effect when running in the Unity editor.
		Application.Quit ();
	}
}
