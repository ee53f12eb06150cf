/*
 * Holds the menu panels and sound buttons shared by the other menu scripts, restores the saved
 * sound setting at start, and shows or hides each panel by playing its DOTweenAnimation forward or
 * backward. The home menu is inverted: playing backward shows it and forward hides it, the reverse
 * of the category, gameplay and game-over panels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;


public class MenuController : MonoBehaviour {

	public static MenuController Menu;

	public GameObject Button_SoundON;
	public GameObject Button_SoundOFF;
	public GameObject menuHome;
	public GameObject menuHomeContent;
	public GameObject MenuConfirmQuit;

	public GameObject menuCategory;
	public GameObject menuCategoryContent;
	public GameObject Confirm_Unlock;

	public GameObject MenuConnectionUnlock;

	public GameObject PlayGame;
	public GameObject GamePlay;
	public GameObject GameOver;
	public GameObject MenuConfirm_Box;
	public GameObject MenuNoConnectionHint;

	void Awake ()
	{
		Menu = this;
	}

	void Start () 
	{
		// A "soundOnOFF" value of 0, or no saved value, means sound on at full volume; 1 means
		// muted through AudioListener.volume.
		if (PlayerPrefs.GetInt ("soundOnOFF", 0) == 0) {
			Button_SoundON.SetActive (true);
			Button_SoundOFF.SetActive (false);
			AudioListener.volume = 1;
		} else {
			Button_SoundON.SetActive (false);
			Button_SoundOFF.SetActive (true);
			AudioListener.volume = 0;
		}
	}

	/// <summary>
	/// Pressing the visible ON button mutes: it swaps to the OFF button, animates that one and
	/// saves 1.
	/// </summary>
	public void btnSoundOn()
	{
        SoundController.SoundCtl.soundInButton();
		Button_SoundON.SetActive (false);
		Button_SoundOFF.SetActive (true);
		StartCoroutine (DelayButton (Button_SoundOFF));
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("soundOnOFF", 1);

	}

	public void btnSoundOFF()
	{
        
        SoundController.SoundCtl.soundInButton();
		Button_SoundON.SetActive (true);
		Button_SoundOFF.SetActive (false);
		StartCoroutine (DelayButton (Button_SoundON));
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("soundOnOFF", 0);
	}
		
	/// <summary>
	/// Static so other menus can run it with their own StartCoroutine; it plays the button's tween
	/// forward and back over 0.1 seconds in total. The object needs a DOTweenAnimation component,
	/// or GetComponent returns null and the call throws.
	/// </summary>
	public static IEnumerator DelayButton (GameObject btnObject)
	{
		btnObject.GetComponent<DOTweenAnimation> ().DOPlayForward ();
		yield return new WaitForSeconds (0.05f);
		btnObject.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
		yield return new WaitForSeconds (0.05f);
	}

	public void MenuHome_Show ()
	{
        
		menuHome.transform.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
	}

	public void MenuHome_Hide ()
	{
        
        menuHome.transform.GetComponent<DOTweenAnimation>().DOPlayForward ();

    }

	public void menuCategory_Show ()
	{
        
		menuCategory.transform.GetComponent<DOTweenAnimation>().DOPlayForward ();

    }

	public void menuCategory_Hide ()
	{
        
		menuCategory.transform.GetComponent<DOTweenAnimation>().DOPlayBackwards ();
    }

	public void menuCategoryContent_Show ()
	{
		menuCategoryContent.transform.GetComponent<DOTweenAnimation>().DOPlayForward();
	}

	public void menuCategoryContent_Hide ()
	{
		menuCategoryContent.transform.GetComponent<DOTweenAnimation>().DOPlayBackwards ();
	}
		
	public void gamePlay_Show ()
	{
		// Driven by the PlayGame object, not the GamePlay field.
		PlayGame.transform.GetComponent<DOTweenAnimation>().DOPlayForward ();
	}

	public void gamePlay_Hide ()
	{
		PlayGame.transform.GetComponent<DOTweenAnimation>().DOPlayBackwards ();
	}

	public void gameOver_Show ()
	{
		GameOver.transform.GetComponent<DOTweenAnimation>().DOPlayForward ();
	}

	public void gameOver_Hide ()
	{
		GameOver.transform.GetComponent<DOTweenAnimation>().DOPlayBackwards ();
	}
		

}
