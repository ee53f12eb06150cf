using UnityEngine;

/// <summary>
/// Decides whether the rate dialog should show this session. countForRate counts launches, and
/// checkRate is the launch gap chosen from the player's last answer.
/// </summary>
public class RateAppController : MonoBehaviour {

	public static RateAppController Rate;																// Script controller rate
	
	public bool showRate;																				// Variable show rate

	void Awake() {
		Rate = this;
		// A first launch has no stored key, so it reads 0 and the prompt is allowed.
		if(PlayerPrefs.GetInt("countForRate") == 0) {
			showRate = true;
		}
		if(PlayerPrefs.GetInt("countForRate") >= PlayerPrefs.GetInt("checkRate") && PlayerPrefs.GetInt("checkRate") > 0) {
			showRate = true;
			// When the gap is reached, the counter goes back to 0, and the line after this one
			// raises it to 1.
			PlayerPrefs.SetInt("countForRate",0);
		}
		PlayerPrefs.SetInt("countForRate",PlayerPrefs.GetInt("countForRate") + 1);
		
	}
	
	// Function show rate
	public void RatePopUp() {
		// OnComplete is subscribed after Start. This only works if the dialog's result comes back
		// after the call returns.
		MobileNativeRateUs popup = new MobileNativeRateUs(LanguageController.language.str_ratetitle_txt, LanguageController.language.str_ratedescripbe_txt);
		popup.SetAndroidAppUrl(GameController.Main.androidAppUrl);
		popup.Start();
		popup.OnComplete += OnRatePopUpClose;
	}
	
	public void OnRatePopUpClose(MNDialogResult result) {
		//parsing result 
		switch(result)  {
			//Player want to vote!
			case MNDialogResult.RATED:
				// The gap after each answer is: rated waits 15 launches, remind waits 1, and
				// declined waits 5.
				PlayerPrefs.SetInt("checkRate", 15);
				break;
				
			//Player choice "Remind me later"
			case MNDialogResult.REMIND:
				PlayerPrefs.SetInt("checkRate",1);
				break;
				
			//Player choice to decline
			case MNDialogResult.DECLINED:
				PlayerPrefs.SetInt("checkRate",5);
				break;
		}
	}
}
