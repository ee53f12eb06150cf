/*
 * Runs the category selection screen. It marks the saved category and shows categories 6 and 7 as
 * locked until their PlayerPrefs counters reach GameController.Main.countToUnLock. When the player
 * makes a choice, it opens the unlock confirmation, shows the no-connection alert, or saves
 * categoryID, reloads the word list, starts a round and animates into gameplay. Each path writes
 * its screen code to the "ScreenCurrent" preference.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MenuCategory : MonoBehaviour {

	public static MenuCategory menu_Category;

	public GameObject Button;
	public GameObject Button_Back;
	public GameObject Button_Play;
    /// <summary>
    /// Set to 6 or 7 just before the unlock confirmation opens, recording which locked category was
    /// tapped.
    /// </summary>
    public int currentIDCategoryCheckUnLock;
	public Sprite spriteCategoryLock;
	public Sprite spriteCategoryUnLock;

	public Image buttonCategory06;
	public Image buttonCategory07;

	void Awake ()
	{
		menu_Category = this;
	}

	void Start () 
	{
        
		setIconChooseONOFF(PlayerPrefs.GetInt("categoryID"));
		checkUnlockCategory ();
        
    }

	/// <summary>
	/// Each child of Button is one category button, and its child at index 1 is the selection
	/// marker. With idIn 2, only child 2's marker is active; an idIn outside the child range turns
	/// every marker off.
	/// </summary>
	public void setIconChooseONOFF (int idIn)
	{
		for ( int i = 0 ; i < Button.transform.childCount ; i++ )
		{
			if(i != idIn )
            {
                Button.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
            }
			else
            {
                Button.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(true);
            }
                
			
		}
	}

	public void checkCategoryItem (int id)
	{
        
        SoundController.SoundCtl.soundInButton();
		// Animates the tapped button, found as the child at the same index as id.
		StartCoroutine (MenuController.DelayButton (Button.transform.GetChild (id).transform.gameObject));
		// Only categories 6 and 7 are gated: a connection is required first, then a saved counter
		// below countToUnLock sends the player to the unlock confirmation instead of the game.
		if (id == 6) {
			if (GameController.Main.checkConnection ()) {
				if (PlayerPrefs.GetInt ("Cate06CountLock") < GameController.Main.countToUnLock) {
					// ScreenCurrent codes used here: 2 is the category list, 3 is unlock confirm, 4 is the
					// no-connection alert, and 5 is gameplay.
					PlayerPrefs.SetInt ("ScreenCurrent", 3);
					currentIDCategoryCheckUnLock = 6;
					MenuController.Menu.menuCategoryContent.SetActive (false);
					MenuController.Menu.Confirm_Unlock.SetActive (true);
					ConfirmUnlock.confirmUnlock.startCheck ();
				} else {
					// next to Game
					categoryItem (id);
				}
			} else {
				// Without a connection the list is hidden and the alert shown, even for a category
				// whose counter already unlocked it, since the connection test comes first.
				MenuController.Menu.menuCategoryContent.SetActive (false);
				ConnectionController.connectionController.Show_AlertConnectionUnlock ();
				PlayerPrefs.SetInt ("ScreenCurrent", 4);
			}
		}  else if (id == 7) {
			if (GameController.Main.checkConnection ()) {
				if (PlayerPrefs.GetInt ("Cate07CountLock") < GameController.Main.countToUnLock) {
					PlayerPrefs.SetInt ("ScreenCurrent", 3);
					currentIDCategoryCheckUnLock = 7;
					MenuController.Menu.menuCategoryContent.SetActive (false);
					MenuController.Menu.Confirm_Unlock.SetActive (true);
					ConfirmUnlock.confirmUnlock.startCheck ();
				} else {
					// next to Game
					categoryItem (id);
				}
			} else {
				MenuController.Menu.menuCategoryContent.SetActive (false);
				ConnectionController.connectionController.Show_AlertConnectionUnlock ();
				PlayerPrefs.SetInt ("ScreenCurrent", 4);
			}
		}
		else {
			
			categoryItem (id);
		}
	}

    /// <summary>
    /// categoryID is saved before category_language_Init, emptyList and loadFile run; ScreenCurrent
    /// becomes 5 at once, while the coroutine finishes the transition 0.4 seconds later.
    /// </summary>
    public void categoryItem(int id)
    {
		setIconChooseONOFF (id);
		PlayerPrefs.SetInt ("categoryID", id);
		GameController.Main.category_language_Init ();
		Dictionary.dictionary.emptyList ();
		Dictionary.dictionary.loadFile ();
		PlayGame.Play.startGame ();
		StartCoroutine (menuCategoryHide_menuGamePlay_Show ());
		PlayerPrefs.SetInt ("ScreenCurrent", 5);
	}

	public void checkUnlockCategory()
	{
		// A counter that was never saved reads as 0, so with a countToUnLock of 3 the category
		// shows locked until its counter reaches 3.
		if (PlayerPrefs.GetInt ("Cate06CountLock") < GameController.Main.countToUnLock) {
			buttonCategory06.sprite = spriteCategoryLock;
		} else {
			buttonCategory06.sprite = spriteCategoryUnLock;
		}
		if (PlayerPrefs.GetInt ("Cate07CountLock") < GameController.Main.countToUnLock) {
			buttonCategory07.sprite = spriteCategoryLock;
		} else {
			buttonCategory07.sprite = spriteCategoryUnLock;
		}
	}
 
	/// <summary>
	/// Replays whatever category is saved, without changing categoryID; 5 marks gameplay.
	/// </summary>
	public void btnPlay()
	{
        SoundController.SoundCtl.soundInButton();
		Dictionary.dictionary.emptyList ();
		Dictionary.dictionary.loadFile ();
		PlayGame.Play.startGame ();
		StartCoroutine (MenuController.DelayButton (Button_Play));
		StartCoroutine (menuCategoryHide_menuGamePlay_Show ());
		PlayerPrefs.SetInt ("ScreenCurrent", 5);
	}

	public void btnBack()
	{
        SoundController.SoundCtl.soundInButton();
		StartCoroutine (MenuController.DelayButton (Button_Back));
		StartCoroutine (menuCategoryHide_menuHome_Show ());
		PlayerPrefs.SetInt ("ScreenCurrent", 1);
	}

	IEnumerator menuCategoryHide_menuGamePlay_Show()
	{
		// The first 0.1 s matches the button's press animation before the category screen hides;
		// gameplay starts showing 0.3 s after that.
		yield return new WaitForSeconds (0.1f);
		MenuController.Menu.menuCategory_Hide ();
		yield return new WaitForSeconds (0.3f);
		MenuController.Menu.gamePlay_Show ();
	}

	IEnumerator menuCategoryHide_menuHome_Show()
	{
		yield return new WaitForSeconds (0.1f);
		MenuController.Menu.menuCategory_Hide ();
		// Home starts showing 0.2 seconds after the tap, sooner than the gameplay path.
		yield return new WaitForSeconds (0.1f);
		MenuController.Menu.MenuHome_Show ();
	}

}
