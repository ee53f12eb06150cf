// The start: does the engine player's part. It lays out the objects that the game's scene holds,
// runs the frames on the engine stand-in, reads the player's commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static int Main (string[] args) {
		string prefs = Option (args, "--prefs", "prefs.txt");
		// --back-button takes precedence, and --offline and --popup-url are then ignored.
		Player player = args.Contains ("--back-button") ? Player.BackButtonExample (prefs) : Player.Launch (prefs, args.Contains ("--offline"), Option (args, "--popup-url", string.Empty));
		Console.WriteLine (player.Screen ());
		string line;
		// hasQuit is tested before reading, so a quit ends the loop without waiting for another
		// line. End of input also ends it.
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			string said = player.Command (line);
			if (said != null) {
				Console.WriteLine (said);
			}
			// After a quit, the last message is printed but the screen is not.
			if (!Application.hasQuit) {
				Console.WriteLine (player.Screen ());
			}
		}
		// The exit code is always 0, whether input ended or the game quit.
		return 0;
	}

	static string Option (string[] args, string name, string fallback) {
		int i = Array.IndexOf (args, name);
		// A flag given as the last argument, with no value after it, yields the fallback
		// ("--prefs" alone gives "prefs.txt").
		return i >= 0 && i + 1 < args.Length ? args [i + 1] : fallback;
	}
}

/// <summary>
/// The scene as the engine's scene would hold it, and the commands a person gives it.
/// </summary>
public class Player {
	// Tweened panels, and whether each is on screen once its tween is played forward.
	readonly Dictionary<GameObject, bool> panels = new Dictionary<GameObject, bool> ();

	/// <summary>
	/// The order matters. Start resets the loop, which also sets reachability back to LAN, so
	/// Network must follow it. All components are added before Begin, so Awake and Start run only
	/// once every field is wired. The 0.5 s wait runs the first ten 0.05 s frames.
	/// </summary>
	public static Player Launch (string prefs, bool offline, string popupUrl) {
		Start (prefs);
		Player player = new Player ();
		player.Build (popupUrl);
		Network (!offline);
		PlayerLoop.Begin ();
		PlayerLoop.Wait (0.5);
		return player;
	}

	/// <summary>
	/// The phone-preview back button made in the starting level, then another level loaded.
	/// </summary>
	public static Player BackButtonExample (string prefs) {
		// Create runs before Begin, in the starting level. Loading "Second" then destroys every
		// root object not marked to keep on load.
		Start (prefs);
		WP8NativePreviewBackButton.Create ();
		PlayerLoop.Begin ();
		Application.LoadLevel ("Second");
		PlayerLoop.Wait (0.5);
		return new Player ();
	}

	/// <summary>
	/// Reset comes first so that objects, routines and GUI state from an earlier launch are gone
	/// before the prefs file is read.
	/// </summary>
	static void Start (string prefs) {
		PlayerLoop.Reset ();
		PlayerPrefs.Open (prefs);
	}

	static void Network (bool on) {
		Application.internetReachability = on ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Runs one command, lets 0.5 s pass, and returns what went wrong, if anything.
	/// </summary>
	public string Command (string line) {
		// Splitting into at most two parts keeps spaces in the argument, so "tap a b" taps "a b".
		// An empty line leaves word[0] empty and falls to the help text.
		string[] word = line.Trim ().Split (new[] { ' ' }, 2);
		string said = null;
		switch (word [0]) {
		case "tap":
			said = Tap (word.Length > 1 ? word [1] : string.Empty);
			break;
		case "back":
			Input.PressBack ();
			break;
		case "wait":
			double seconds;
			// Invariant culture makes "0.5" parse the same under any locale.
			if (word.Length > 1 && double.TryParse (word [1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
				PlayerLoop.Wait (seconds);
			} else {
				said = "wait takes a number of seconds";
			}
			break;
		case "network":
			// Anything but exactly "on", including a missing argument, turns the network off.
			Network (word.Length > 1 && word [1] == "on");
			break;
		default:
			said = "commands: tap NAME, back, wait SECONDS, network on|off";
			break;
		}
		// Every command, including a rejected one, advances the clock by 0.5 s (ten frames). A
		// back press is seen by GetKeyDown during the first of them, and a GUI tap by the first
		// OnGUI.
		PlayerLoop.Wait (0.5);
		return said;
	}

	string Tap (string name) {
		// Immediate-mode labels are checked first, so one equal to a scene object's name shadows
		// that button. The tap is consumed by the next OnGUI that draws the label.
		if (GUI.buttons.Contains (name)) {
			GUI.tapped = name;
			return null;
		}
		// The first match in hierarchy order wins. A later button with the same name can never be
		// tapped.
		GameObject target = GameObject.All ().FirstOrDefault (g => g.name == name && g.GetComponent<Button> () != null);
		if (target == null) {
			return "no button " + name;
		}
		if (!OnScreen (target)) {
			return name + " is not on screen";
		}
		Button button = target.GetComponent<Button> ();
		if (!button.interactable) {
			return name + " is disabled";
		}
		button.onClick ();
		return null;
	}

	/// <summary>
	/// On screen means that no object from this one up to its root is inactive. A registered panel
	/// also counts as hidden when its tween's played-forward state differs from the value stored
	/// for it. &amp;&amp; binds tighter than ||, so the panel check applies only to objects in
	/// panels.
	/// </summary>
	bool OnScreen (GameObject g) {
		for (Transform t = g.transform; t != null; t = t.parent) {
			bool shownForward;
			if (!t.gameObject.activeSelf || panels.TryGetValue (t.gameObject, out shownForward) && t.GetComponent<DOTweenAnimation> ().playedForward != shownForward) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Each on-screen Text as name: text, each Image with its sprite, then the tappable buttons.
	/// </summary>
	public string Screen () {
		// After Launch's 0.5 s wait the header reads "0.5 s", since the clock gains 0.05 s per
		// frame.
		StringBuilder screen = new StringBuilder ("---- screen at " + PlayerLoop.time.ToString ("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s ----\n");
		List<string> buttons = new List<string> ();
		// Roots in creation order, each walked depth first, which is the order of the printed
		// lines.
		foreach (GameObject g in GameObject.All ().Where (OnScreen)) {
			Text text = g.GetComponent<Text> ();
			Image image = g.GetComponent<Image> ();
			Button button = g.GetComponent<Button> ();
			if (text != null) {
				screen.Append (g.name + ": " + text.text + "\n");
			}
			if (image != null) {
				screen.Append (g.name + ": [" + (image.sprite == null ? "none" : image.sprite.name) + "]\n");
			}
			if (button != null) {
				buttons.Add (g.name + (button.interactable ? string.Empty : " (disabled)"));
			}
		}
		// Immediate-mode labels come last. They are the ones drawn in the latest frame's OnGUI,
		// because GUI.buttons is cleared before each OnGUI pass.
		buttons.AddRange (GUI.buttons);
		return screen.Append ("buttons: " + string.Join (", ", buttons)).ToString ();
	}

	// Scene building: every object is named after the field that holds it.

	static GameObject Node (string name, GameObject parent) {
		GameObject g = new GameObject (name);
		if (parent != null) {
			g.transform.SetParent (parent.transform);
		}
		return g;
	}

	static Text Label (string name, GameObject parent) {
		return Node (name, parent).AddComponent<Text> ();
	}

	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	static Image Picture (string name, GameObject parent) {
		Image image = Node (name, parent).AddComponent<Image> ();
		image.sprite = Art (name);
		return image;
	}

	static GameObject Press (string name, GameObject parent, Action onClick) {
		GameObject g = Node (name, parent);
		g.AddComponent<Button> ().onClick = onClick;
		g.AddComponent<DOTweenAnimation> ();
		return g;
	}

	/// <summary>
	/// Panels are roots, and only objects registered here get the tween-direction test in OnScreen.
	/// </summary>
	GameObject Panel (string name, bool shownForward) {
		GameObject g = Node (name, null);
		g.AddComponent<DOTweenAnimation> ();
		panels [g] = shownForward;
		return g;
	}

	static GameObject Labelled (string name, GameObject parent, out Text text) {
		text = Label (name, parent);
		return text.gameObject;
	}

	void Build (string popupUrl) {
		GameObject main = Node ("GameManager", null);
		GameController game = main.AddComponent<GameController> ();
		MenuHome home = main.AddComponent<MenuHome> ();
		LanguageController language = main.AddComponent<LanguageController> ();
		MenuController menu = main.AddComponent<MenuController> ();
		MenuLanguage menuLanguage = main.AddComponent<MenuLanguage> ();
		MenuCategory category = main.AddComponent<MenuCategory> ();
		ConfirmUnlock unlock = main.AddComponent<ConfirmUnlock> ();
		ConnectionController connection = main.AddComponent<ConnectionController> ();
		MenuConfirmQuit quit = main.AddComponent<MenuConfirmQuit> ();
		// Behaviours are woken and started in the order they are added here.
		main.AddComponent<Dictionary> ();
		PlayGame play = main.AddComponent<PlayGame> ();
		HangmanController hangman = main.AddComponent<HangmanController> ();
		Keybroard keyboard = main.AddComponent<Keybroard> ();
		SoundController sound = main.AddComponent<SoundController> ();
		PopUpController popup = main.AddComponent<PopUpController> ();
		main.AddComponent<RateAppController> ();
		main.AddComponent<GameServices> ();

		sound.soundButton = new AudioClip { name = "soundButton" };
		sound.soundFail = new AudioClip { name = "soundFail" };
		sound.soundWin = new AudioClip { name = "soundWin" };
		sound.soundTrue = new AudioClip { name = "soundTrue" };
		sound.soundKey = new AudioClip { name = "soundKey" };
		language.languageXml = Resources.Load ("Language") as TextAsset;

		// Home screen.
		menu.menuHome = Panel ("menuHome", false);
		GameObject content = menu.menuHomeContent = Node ("menuHomeContent", menu.menuHome);
		language.GameName = Picture ("GameName", content);
		language.GameName_English = Art ("GameName_English");
		language.GameName_German = Art ("GameName_German");
		language.GameName_French = Art ("GameName_French");
		home.Button_Start = Press ("Button_Start", content, home.btnStart);
		home.Button_ShareFacebook = Press ("Button_ShareFacebook", content, home.btnShareLink_Facebook);
		home.Button_ShareTwitter = Press ("Button_ShareTwitter", content, home.btnShareLink_Twitter);
		home.Button_HighScore = Press ("Button_HighScore", content, home.btnHighScore);
		home.Button_Rate = Press ("Button_Rate", content, home.btnRate);
		home.ImgButton_Rate = home.Button_Rate.AddComponent<Image> ();
		home.Button_MoreGame = Press ("Button_MoreGame", content, home.btnMoreGame);
		home.ImgButton_MoreGame = home.Button_MoreGame.AddComponent<Image> ();
		home.BtnRate_English = Art ("BtnRate_English");
		home.BtnRate_German = Art ("BtnRate_German");
		home.BtnRate_French = Art ("BtnRate_French");
		home.BtnMore_English = Art ("BtnMore_English");
		home.BtnMore_German = Art ("BtnMore_German");
		home.BtnMore_French = Art ("BtnMore_French");
		menu.Button_SoundON = Press ("Button_SoundON", content, menu.btnSoundOn);
		menu.Button_SoundOFF = Press ("Button_SoundOFF", content, menu.btnSoundOFF);
		menuLanguage.Button = Node ("Languages", content);
		home.Button_LanguageEN = Press ("Button_LanguageEN", menuLanguage.Button, home.btnLanguage_English);
		home.Button_LanguageGE = Press ("Button_LanguageGE", menuLanguage.Button, () => menuLanguage.languageItem (1));
		home.Button_LanguageFR = Press ("Button_LanguageFR", menuLanguage.Button, home.btnLanguage_French);
		language.flag_English = Picture ("flag_English", home.Button_LanguageEN).sprite;
		home.iconChooseEN = Picture ("iconChooseEN", home.Button_LanguageEN).gameObject;
		language.flag_German = Picture ("flag_German", home.Button_LanguageGE).sprite;
		home.iconChooseGE = Picture ("iconChooseGE", home.Button_LanguageGE).gameObject;
		language.flag_French = Picture ("flag_French", home.Button_LanguageFR).sprite;
		home.iconChooseFR = Picture ("iconChooseFR", home.Button_LanguageFR).gameObject;
		menu.MenuConfirmQuit = Node ("MenuConfirmQuit", menu.menuHome);
		language.confirm_quit_txt = Label ("confirm_quit_txt", menu.MenuConfirmQuit);
		quit.Button_Cancel = Press ("Button_Cancel", menu.MenuConfirmQuit, quit.btnCancel);
		quit.Button_Quit = Press ("Button_Quit", menu.MenuConfirmQuit, quit.btnQuit);

		// Category list, the unlock dialog and its no-connection alert.
		menu.menuCategory = Panel ("menuCategory", true);
		content = menu.menuCategoryContent = Node ("menuCategoryContent", menu.menuCategory);
		language.category_txt = Label ("category_txt", content);
		language.explain_txt = Label ("explain_txt", content);
		category.Button = Node ("Categories", content);
		Text[] categoryLabels = new Text[8];
		for (int i = 0; i < 8; i++) {
			// Copy the index so that each click handler captures its own category id. A C#
			// for-loop variable is shared, so every handler would otherwise see 8.
			int id = i;
			GameObject item = Press ("Category" + i, category.Button, () => category.checkCategoryItem (id));
			categoryLabels [i] = Label ("category_0" + i, item);
			Picture ("iconChooseCategory" + i, item);
		}
		language.category_00 = categoryLabels [0];
		language.category_01 = categoryLabels [1];
		language.category_02 = categoryLabels [2];
		language.category_03 = categoryLabels [3];
		language.category_04 = categoryLabels [4];
		language.category_05 = categoryLabels [5];
		language.category_06 = categoryLabels [6];
		language.category_07 = categoryLabels [7];
		// Children 6 and 7 are Category6 and Category7 only because the loop above adds the eight
		// items to Categories in index order and adds nothing else there.
		category.buttonCategory06 = category.Button.transform.GetChild (6).gameObject.AddComponent<Image> ();
		category.buttonCategory07 = category.Button.transform.GetChild (7).gameObject.AddComponent<Image> ();
		category.spriteCategoryLock = Art ("spriteCategoryLock");
		category.spriteCategoryUnLock = Art ("spriteCategoryUnLock");
		category.Button_Back = Press ("Button_Back", content, category.btnBack);
		category.Button_Play = Press ("Button_Play", content, category.btnPlay);
		menu.Confirm_Unlock = Node ("Confirm_Unlock", menu.menuCategory);
		language.unlocktitle_txt = Label ("unlocktitle_txt", menu.Confirm_Unlock);
		language.unlockdescripbe_txt = Label ("unlockdescripbe_txt", menu.Confirm_Unlock);
		unlock.countAdsToUnlock = Label ("countAdsToUnlock", menu.Confirm_Unlock);
		unlock.timeCount = Label ("timeCount", menu.Confirm_Unlock);
		unlock.buttonOK = Press ("buttonOK", menu.Confirm_Unlock, unlock.btnOK);
		unlock.buttonCancel = Press ("buttonCancel", menu.Confirm_Unlock, unlock.btnCancel);
		menu.MenuConnectionUnlock = Node ("MenuConnectionUnlock", menu.menuCategory);
		menu.MenuConnectionUnlock.AddComponent<MenuNoConnectionUnlock> ();
		language.noconnectionunlock_txt = Label ("noconnectionunlock_txt", menu.MenuConnectionUnlock);
		connection.buttonCancelConnectionUnlock = Press ("buttonCancelConnectionUnlock", menu.MenuConnectionUnlock, connection.ButtonCancelConnectionUnlock);

		// The round: word, counts, hangman, keyboard and hints.
		menu.PlayGame = Panel ("PlayGame", true);
		GameObject round = menu.GamePlay = Node ("GamePlay", menu.PlayGame);
		play.txtCategory = Label ("txtCategory", round);
		play.wordIndicator = Label ("wordIndicator", round);
		language.letters_txt = Label ("letters_txt", round);
		play.intletters = Label ("intletters", round);
		language.score_txt1 = Label ("score_txt1", round);
		play.txtScore = Label ("txtScore", round);
		language.highscore_txt = Label ("highscore_txt", round);
		play.txtHighScore = Label ("txtHighScore", round);
		language.round_txt = Label ("round_txt", round);
		play.intRound = Label ("intRound", round);
		hangman.pillars1 = Picture ("pillars1", round).gameObject;
		hangman.pillars2 = Picture ("pillars2", round).gameObject;
		hangman.pillars3 = Picture ("pillars3", round).gameObject;
		hangman.head = Picture ("head", round).gameObject;
		hangman.body = Picture ("body", round).gameObject;
		hangman.leftHand = Picture ("leftHand", round).gameObject;
		hangman.rightHand = Picture ("rightHand", round).gameObject;
		hangman.leftFoot = Picture ("leftFoot", round).gameObject;
		hangman.rightFoot = Picture ("rightFoot", round).gameObject;
		keyboard.keyboard_English = Node ("keyboard_English", round);
		// There are 30 keys. Indexes 0 to 25 bind to keyA to keyZ, and the last four take the
		// German handler at index i - 26 (i = 27, 'Ö', gives keyO_Ger). CreateDelegate throws
		// while building if Keybroard lacks a parameterless method of that name.
		string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÜß";
		string[] german = { "keyA_Ger", "keyO_Ger", "keyU_Ger", "keyB_Ger" };
		for (int i = 0; i < letters.Length; i++) {
			string handler = i < 26 ? "key" + letters [i] : german [i - 26];
			// The "Key" tag lets FindGameObjectsWithTag("Key") collect every active key.
			Press (letters [i].ToString (), keyboard.keyboard_English, (Action)Delegate.CreateDelegate (typeof(Action), keyboard, handler)).tag = "Key";
		}
		play.buttonMenu = Press ("buttonMenu", round, play.btnMenu);
		play.buttonHintFree = Press ("buttonHintFree", round, play.btnHintFree);
		play.txtHintFree = Labelled ("txtHintFree", round, out language.hint_free_txt);
		play.buttonHintAds = Press ("buttonHintAds", round, play.btnHintAds);
		play.txtHintNotFree = Labelled ("txtHintNotFree", round, out language.hint_notfree_txt);

		// Game over panel.
		GameObject over = menu.GameOver = Node ("GameOver", menu.PlayGame);
		// Inactive, so this box and everything under it are off screen and cannot be tapped.
		over.SetActive (false);
		play.iconWinFail = Picture ("iconWinFail", over);
		play.iconWin = Art ("iconWin");
		play.iconFail = Art ("iconFail");
		play.txtWin = Labelled ("txtWin", over, out language.win_txt);
		play.txtGameOver = Labelled ("txtGameOver", over, out language.fail_txt);
		play.wordIndicatorGameOver = Label ("wordIndicatorGameOver", over);
		language.score_txt2 = Label ("score_txt2", over);
		play.txtScoreGameOver = Label ("txtScoreGameOver", over);
		language.medal_txt = Label ("medal_txt", over);
		play.iconMedal = Picture ("iconMedal", over);
		play.iconMedal0 = Art ("iconMedal0");
		play.iconMedal1 = Art ("iconMedal1");
		play.iconMedal2 = Art ("iconMedal2");
		play.iconMedal3 = Art ("iconMedal3");
		play.iconMedal4 = Art ("iconMedal4");
		play.iconMedal5 = Art ("iconMedal5");
		play.buttonNext = Press ("buttonNext", over, play.btnNextGame);
		play.buttonNew_GameOver = Press ("buttonNew_GameOver", over, play.btnNewGame);
		play.buttonShareFacebook = Press ("buttonShareFacebook", over, play.btnShareFB);
		play.buttonShareTwitter = Press ("buttonShareTwitter", over, play.btnShareTwitter);
		play.button_HighScore = Press ("button_HighScore", over, play.btn_HighScore);
		Press ("buttonHome_GameOver", over, play.btnHome_GameOver_Box);

		// Pause box and the hint's no-connection alert.
		menu.MenuConfirm_Box = Node ("MenuConfirm_Box", menu.PlayGame);
		menu.MenuConfirm_Box.SetActive (false);
		language.pause_txt = Label ("pause_txt", menu.MenuConfirm_Box);
		play.buttonBack = Press ("buttonBack", menu.MenuConfirm_Box, play.btnBack_MenuConfirm_Box);
		play.buttonHome = Press ("buttonHome", menu.MenuConfirm_Box, play.btnHome_MenuConfirm_Box);
		play.buttonNew_Box = Press ("buttonNew_Box", menu.MenuConfirm_Box, play.btnRePlay_MenuConfirm_Box);
		menu.MenuNoConnectionHint = Node ("MenuNoConnectionHint", menu.PlayGame);
		language.noconnectionhint_txt = Label ("noconnectionhint_txt", menu.MenuNoConnectionHint);
		connection.buttonCancelConnectionHint = Press ("buttonCancelConnectionHint", menu.MenuNoConnectionHint, connection.ButtonCancelConnectionHint);
		play.scoreInit = 10;

		// House-ad popups.
		popup.URL = popupUrl;
		// These popups are roots outside panels, so only their active flag decides visibility.
		// Full starts shown and Banner starts hidden.
		popup.PopUp_Full = Node ("PopUp_Full", null);
		popup.ImageContent_Full = Picture ("ImageContent_Full", popup.PopUp_Full);
		Press ("ChooseOK_Full", popup.PopUp_Full, popup.ChooseOK_Full);
		Press ("ChooseCancel_Full", popup.PopUp_Full, popup.ChooseCancel_Full);
		popup.PopUp_Banner = Node ("PopUp_Banner", null);
		popup.PopUp_Banner.SetActive (false);
		popup.ImageContent_Banner = Picture ("ImageContent_Banner", popup.PopUp_Banner);
		Press ("ChooseOK_Banner", popup.PopUp_Banner, popup.ChooseOK_Banner);
		Press ("ChooseCancel_Banner", popup.PopUp_Banner, popup.ChooseCancel_Banner);
	}
}
