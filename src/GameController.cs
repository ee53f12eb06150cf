/*
 * Central singleton. At Start it builds the word-list resource name from the saved language and
 * category ids, marks screen 1, schedules a reminder and subscribes to interstitial events before
 * initialising the ad manager. Each frame, Escape is routed by the "ScreenCurrent" preference
 * (values 1 to 9, written by the menu scripts) to the handler for the screen showing. It also
 * holds counters other scripts read and offers a connection check, banner and interstitial
 * helpers, and link and screenshot sharing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class GameController : MonoBehaviour {

	public static GameController Main;

	public int score= 0;
	public int soundOnOFF = 0;
	public int countViewAds = 2;
	/// <summary>
	/// ConfirmUnlock compares each category's stored OK-press counter with this value.
	/// </summary>
	public int countToUnLock = 5;
	public int countToViewAds = 0;
	/// <summary>
	/// Zero or less means no banner exists; ShowBannerAd_UpperCenter creates one only then, and
	/// HiddenBannerAd_UpperCenter sets it back to 0.
	/// </summary>
	public int bannerId;

	public string androidAppUrl = "https://play.google.com/store/apps/details?id=com.JaldeTra.HangmanFr";
	public string androiMoreAppUrl = "https://play.google.com/store/search?q=pub:JaldeTra";

	/// <summary>
	/// True from a load request until ShowInterstitialAd, which stops LoadInterstitialAd from
	/// requesting twice.
	/// </summary>
	private bool InterstitialAdmob = false;

	void Awake () {
		Main = this;
	}

	void Start () {
		category_language_Init ();
		PlayerPrefs.SetInt ("ScreenCurrent", 1);
		showScheduleLocalNotification ();

		// Each handler unsubscribes itself, so these react only to the first matching events after
		// Start.
		UM_AdManager.OnInterstitialLoaded += HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
		UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;

		UM_AdManager.instance.Init();
	}

	void HandleOnInterstitialClosed ()
	{
		UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
	}

	/// <summary>
	/// After a failed load all three handlers are removed, including the close handler.
	/// </summary>
	void HandleOnInterstitialLoadFail ()
	{
		UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
		UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
	}

	/// <summary>
	/// The close handler stays subscribed until the first close.
	/// </summary>
	void HandleOnInterstitialLoaded ()
	{
		UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
	}

	void Update () {

		// Only one branch can run per frame, and a ScreenCurrent value outside 1 to 9 makes Escape
		// do nothing.
		if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 1){//stattGame
			MenuConfirmQuit.menuConfirmQuit.showConfirmQuit ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 2){//chooseLevel
			MenuCategory.menu_Category.btnBack ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 3){//confimUnlock
			// Escape is ignored while the ad countdown runs.
			if (ConfirmUnlock.confirmUnlock.flagUnlock) {
				ConfirmUnlock.confirmUnlock.btnCancel ();
			}
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 4){//confimUnlockInternetConnected
			ConnectionController.connectionController.ButtonCancelConnectionUnlock ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 5){//gamePlay
			PlayGame.Play.btnMenu ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 6){//gameplayMenu
			PlayGame.Play.btnBack_MenuConfirm_Box ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 7){//gamePlayInternetConnected
			ConnectionController.connectionController.ButtonCancelConnectionHint ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 8){//gamePlayMStatus
			PlayGame.Play.btnNewGame ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("ScreenCurrent") == 9){//stattGameConfim
			MenuConfirmQuit.menuConfirmQuit.btnCancel ();
		}

	}

	/// <summary>
	/// An id outside 0 to 2 is written back as 0, so the saved preference is corrected to English
	/// as well as the returned name.
	/// </summary>
	public string languageInit(int langID){
		string language = string.Empty;

		switch(langID){
		case 0:
			language = "English";
			break;
		case 1:
			language = "German";
			break;
		case 2:
			language = "French";
			break;
		default:
			PlayerPrefs.SetInt ("languageID", 0);
			language = "English";
			break;
		}

		return language;
	}

	/// <summary>
	/// Unknown ids fall back to Health&amp;Anatomy, but unlike languageInit the saved id is not
	/// rewritten.
	/// </summary>
	public string categoryInit(int cateID){
		string category = string.Empty;

		switch(cateID){
		case 0:
			category = "Random";
			break;
		case 1:
			category = "Health&Anatomy";
			break;
		case 2:
			category = "Furniture&Equipment";
			break;
		case 3:
			category = "Plant";
			break;
		case 4:
			category = "Animal&Fish";
			break;
		case 5:
			category = "Job&Occupation";
			break;
		case 6:
			category = "VIP_Transportation";
			break;
		case 7:
			category = "VIP_Feelings&Emotions";
			break;
		default:
			category = "Health&Anatomy";
			break;
		}
		return category;
	}

	/// <summary>
	/// A langID outside 0 to 2 matches no block and returns the initial string.Empty.
	/// </summary>
	public string SetCategoryCurrentNameInStartGame(int cateID, int langID){
		string categoryName = string.Empty;
		if(langID == 0){
			switch(cateID){
			case 0:
				categoryName = "Random";
				break;
			case 1:
				categoryName = "Health and Anatomy";
				break;
			case 2:
				categoryName = "Furniture and Equipment";
				break;
			case 3:
				categoryName = "Plant";
				break;
			case 4:
				categoryName = "Animal and Fish";
				break;
			case 5:
				categoryName = "Job and Occupation";
				break;
			case 6:
				categoryName = "Transportation";
				break;
			case 7:
				categoryName = "Feelings and Emotions";
				break;
			default:
				categoryName = "Health and Anatomy";
				break;
			}
		}

		if(langID == 1){
			switch(cateID){
			case 0:
				categoryName = "Random";
				break;
			case 1:
				categoryName = "Gesundheit und Anatomie";
				break;
			case 2:
				categoryName = "Möbel und Geräte";
				break;
			case 3:
				categoryName = "Pflanze";
				break;
			case 4:
				categoryName = "Tier und Fisch";
				break;
			case 5:
				categoryName = "Job und Beruf";
				break;
			case 6:
				categoryName = "Verkehr";
				break;
			case 7:
				categoryName = "Gefühle und Emotionen";
				break;
			default:
				categoryName = "Gesundheit und Anatomie";
				break;
			}
		}

		if(langID == 2){
			switch(cateID){
			case 0:
				categoryName = "Aléatoire";
				break;
			case 1:
				categoryName = "Santé et Anatomie";
				break;
			case 2:
				categoryName = "Meubles et Équipement";
				break;
			case 3:
				categoryName = "Plante";
				break;
			case 4:
				categoryName = "Animaux et Poissons";
				break;
			case 5:
				categoryName = "Métiers et Professions";
				break;
			case 6:
				categoryName = "Transport";
				break;
			case 7:
				categoryName = "Sentiments et Émotions";
				break;
			default:
				categoryName = "Santé et Anatomie";
				break;
			}
		}

		return categoryName;
	}

	/// <summary>
	/// Example: languageID 2 and categoryID 4 give "Animal&amp;Fish_French", the resource name
	/// Dictionary.loadFile reads, so this must run before loadFile.
	/// </summary>
	public void category_language_Init(){
		string langStr = string.Empty;
		langStr = languageInit (PlayerPrefs.GetInt ("languageID"));

		string cateStr = string.Empty;
		cateStr = categoryInit (PlayerPrefs.GetInt ("categoryID"));

		string combi = cateStr + "_" + langStr;

		PlayerPrefs.SetString ("languageCategory", combi);
	}


	/// <summary>
	/// Only Wi-Fi/LAN or carrier reachability counts as online; this reports that a network route
	/// exists, not that a server answers.
	/// </summary>
	public bool checkConnection(){

		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			return true;
		} else {
			return false;
		}
	}



	//Admob
	public void ShowBannerAd_UpperCenter () {
		if (!UM_AdManager.instance.IsInited) {
			UM_AdManager.instance.Init();
		}
		// With a positive id already stored, a second call creates no further banner.
		if(bannerId <= 0) {
			bannerId = UM_AdManager.instance.CreateAdBanner (TextAnchor.UpperCenter);
			UM_AdManager.instance.ShowBanner(bannerId);
		}
	}
	public void HiddenBannerAd_UpperCenter () {
		UM_AdManager.instance.DestroyBanner (bannerId);
		bannerId = 0;
	}

	//fullSceen
	public void StartInterstitialAd(){
		UM_AdManager.instance.StartInterstitialAd();
	}
	//If loadInterrstitialAFirst  And showLater
	public void LoadInterstitialAd(){
		if (!InterstitialAdmob) {
			UM_AdManager.instance.LoadInterstitialAd();
			InterstitialAdmob = true;
		}

	}
	/// <summary>
	/// The flag is reset before the next load is requested 0.5 s later, so an ad is being fetched
	/// for the next countdown.
	/// </summary>
	public void ShowInterstitialAd(){
		
		UM_AdManager.instance.ShowInterstitialAd ();
		InterstitialAdmob = false;

		StartCoroutine (DelayLoadInterstitialAd ());
	}
	IEnumerator DelayLoadInterstitialAd(){
		yield return new WaitForSeconds(0.5f);
		LoadInterstitialAd ();
	}

	//local notification
	public void showScheduleLocalNotification(){
		// 1 * 60 * 60 * 24 is 86400 seconds, one day; title and body come from LanguageController.
		SA_Singleton<UM_NotificationController>.instance.ScheduleLocalNotification (LanguageController.language.str_remindtitle_txt, LanguageController.language.str_remindscripbe_txt, 1 * 60 * 60 * 24);
	}

	//Share Social Network
	//FaceBook
	public void shareFBLink(){
		UM_ShareUtility.FacebookShare(androidAppUrl);
	}
	public void shareTwitterLink(){
		UM_ShareUtility.TwitterShare(androidAppUrl);
	}

	/// <summary>
	/// Must be started as a coroutine. Waiting for end of frame lets ReadPixels copy the finished
	/// frame, and the texture is destroyed 30 s later, after the share call has had it.
	/// </summary>
	public IEnumerator shareFBScreenShoot(){
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0,true);
		tex.Apply();

		UM_ShareUtility.FacebookShare(androidAppUrl,tex);
		yield return new WaitForSeconds(30.0f);
		Destroy (tex);
	}

	/// <summary>
	/// Same capture and cleanup as the Facebook version, sent to Twitter.
	/// </summary>
	public IEnumerator shareTwitterScreenShoot(){

		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0,true);
		tex.Apply();

		UM_ShareUtility.TwitterShare(androidAppUrl,tex);
		yield return new WaitForSeconds(30.0f);
		Destroy (tex);
	}








}
