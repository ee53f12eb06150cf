using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Fetches a JSON list of house ads from URL and shows full-screen popups, either once after a
/// delay or repeatedly.
/// </summary>
public class PopUpController : MonoBehaviour {
	
	public static PopUpController popupcontroller;																					// Script view Popup
	
	public GameObject PopUp_Full;                           																		// Object view popup full screen	
	public Image ImageContent_Full;                         																		// Image content Ads view
	public GameObject PopUp_Banner;                         																		// Object view Popup Banner
	public Image ImageContent_Banner;                       																		// Image content banner view
	public string URL;			 						                                						// Url file json	
	
	int id_Ads_Full;																								                								// Variable save id value full screen	
	int id_Ads_Banner;																							                                	// Variable save id banner in xml or json
	public string action_Ads_Full;																																	// Variable save string when view to start, minutes
	public string action_Ads_Banner;
	int time_Ads_Full;																							                                	// Variable save value time view (minutes)	
	int time_Ads_Banner;
	int timestart_Ads_Full;																							                                // Variable save time to first time view (miniutes)
	int timestart_Ads_Banner;
	int id_Ad_Banner;
	int count_Ad_Full;
	int count_Ad_Banner;
	int timeShow1AdBanner;
	
	string txt_Image_Full;															                                                // Value url image full screen in xml or json
	string txt_Url_Full;															                                                // Value url adwebsite when touch in full screen
	string txt_Image_Banner;														                                                // Value url image banner in xml or json
	string txt_Url_Banner;															                                                // Value url adwebsite when touch in banner

	
	Sprite sprite_Full = new Sprite();																				// Variable change to Image UI
	Sprite sprite_Banner = new Sprite();                                                                                            // Variable change to Image UI
	
	WWW www;																								                        // Variable call www in server download file

	JsonData jsonResult;
	
	void Awake() {
		popupcontroller = this;
	}
	
	IEnumerator Start() {
		PopUp_Full.SetActive(false);																	                                // Hide sprite out of the game (in unity)
		if (GameController.Main.checkConnection() == true)
		{
			// The first three launches with a connection only raise the counter. The popup feed is
			// downloaded from the fourth launch onward.
			if (PlayerPrefs.GetInt("checkFullInstall",0) < 3) {
				PlayerPrefs.SetInt("checkFullInstall",PlayerPrefs.GetInt("checkFullInstall",0) + 1);
			}
			else if(PlayerPrefs.GetInt("checkFullInstall") >= 3)
			{
				www = new WWW(URL);																		                        // Call service
				yield return www;																		                        // Delay call service in server
				if(www.error == null) {
					ProcessJSON(www.text);																                                // Parse downloaded json
				}
				else {
					// If the download fails, both popup objects are destroyed, so ShowPopUpFull
					// and the other popup methods will fail afterwards.
					Destroy(PopUp_Full);
					Destroy(PopUp_Banner);
				}
			}
		}
	}
		
	public void ProcessJSON(string jsonStringIn) {

		jsonResult = JsonMapper.ToObject(jsonStringIn);
		
		for(int i = 0; i < jsonResult["JaldeTra"].Count; i ++ ) {																	// Make array by value saved in json
			
			
			if(jsonResult["JaldeTra"][i]["type"].ToString() == "popupfull") {
				// ids is later used as an index into JaldeTra in Show_StartGame_Full, so it must be
				// the position of this same entry. Convert.ToInt16 throws for values above 32767.
				id_Ads_Full = Convert.ToInt16(jsonResult["JaldeTra"][i]["ids"].ToString());
				action_Ads_Full = jsonResult["JaldeTra"][i]["action"].ToString();
				time_Ads_Full = Convert.ToInt16(jsonResult["JaldeTra"][i]["time"].ToString());
				timestart_Ads_Full = Convert.ToInt16(jsonResult["JaldeTra"][i]["timestart"].ToString());
				
				count_Ad_Full = jsonResult["JaldeTra"][i]["ads"]["ad"].Count;
				// Stores the last valid ad index. For example, 4 ads gives 3.
				PlayerPrefs.SetInt("count_Ad_Full",count_Ad_Full - 1);														    // Take value max all value in array => set value in PlayerPrefs
				
				if (action_Ads_Full == "startgame") {
					Show_StartGame_Full_TimeStart();
				}
				else if (action_Ads_Full == "everyminutes") {
					StartCoroutine(Delay_EveryMinutes_Full_TimeStart());
				}
				

			}
		}
	}
	
	/***************************************************************************************************************************************************************************/
	// Show ads popup full screen
	public void Show_StartGame_Full_TimeStart() {
		StartCoroutine(Delay_Full_TimeStart());
	}
	
	public IEnumerator Delay_Full_TimeStart() {
		// timestart is given in seconds to WaitForSeconds.
		yield return new WaitForSeconds(timestart_Ads_Full); 
   		Show_StartGame_Full();
	}
	
	public IEnumerator Delay_EveryMinutes_Full_TimeStart() {
		yield return new WaitForSeconds(timestart_Ads_Full); 
		// The first popup appears 2 s after the delay, then again every time_Ads_Full seconds.
		InvokeRepeating("Show_StartGame_Full",2,time_Ads_Full);
	}
	
	public void Show_StartGame_Full() { 															                                // Show screen full	
		// The ad index is read before it moves forward, so the ads rotate in order. For example,
		// with count 3 the index goes 0, 1, 2, 3, 0. An index past a shorter feed starts again at 0.
		if(PlayerPrefs.GetInt("id_Ad_Full") > PlayerPrefs.GetInt("count_Ad_Full")) {
			PlayerPrefs.SetInt("id_Ad_Full",0);
		}
		txt_Image_Full = jsonResult["JaldeTra"][id_Ads_Full]["ads"]["ad"][PlayerPrefs.GetInt("id_Ad_Full")]["image"].ToString();
		txt_Url_Full = jsonResult["JaldeTra"][id_Ads_Full]["ads"]["ad"][PlayerPrefs.GetInt("id_Ad_Full")]["url"].ToString();
		if(PlayerPrefs.GetInt("id_Ad_Full") < PlayerPrefs.GetInt("count_Ad_Full")) {
			PlayerPrefs.SetInt("id_Ad_Full",PlayerPrefs.GetInt("id_Ad_Full") + 1);
		}
		else {
			PlayerPrefs.SetInt("id_Ad_Full",0);
		}
		
		StartCoroutine(Display_StartGame_Full());
		
	}

	// Show ads popup full sceen coroutine
	public IEnumerator Display_StartGame_Full() {
		www = new WWW(txt_Image_Full);
		yield return www;
		if (www.texture != null)
		{
			// The rect is the downloaded image's own size.
			sprite_Full = Sprite.Create (www.texture, new Rect (0,0,www.texture.width,www.texture.height), Vector2.zero);
			ImageContent_Full.sprite = sprite_Full;
		}
		PopUp_Full.SetActive(true);
	}
	
	/***************************************************************************************************************************************************************************/
	// Show popups
	
	public void ShowPopUpFull() {
		PopUp_Full.SetActive(true);
	}
	
	public void ShowPopUpBanner() {
		PopUp_Banner.SetActive(true);
	}


	/***************************************************************************************************************************************************************************/
	// Function common popup full screen
	public void ChooseCancel_Full() {
		PopUp_Full.SetActive(false);
	}
	
	public void ChooseOK_Full() {
		PopUp_Full.SetActive(false);
		Application.OpenURL(txt_Url_Full);
	}
	
	/***************************************************************************************************************************************************************************/
	// Function common popup banner
	public void ChooseCancel_Banner() {
		PopUp_Banner.SetActive(false);
	}
	
	public void ChooseOK_Banner() {
		PopUp_Banner.SetActive(false);
		Application.OpenURL(txt_Url_Banner);
	}
 	
}
