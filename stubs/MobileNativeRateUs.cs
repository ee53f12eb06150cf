// Stand-in for the phone's native rate dialog: Start puts up the title, the text and three buttons
// that the host taps; the answer reaches OnComplete, and RATED opens the store address.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum MNDialogResult {
	RATED,
	REMIND,
	DECLINED
}

public class MobileNativeRateUs {
	public event Action<MNDialogResult> OnComplete = delegate {};
	readonly string title;
	readonly string message;
	string appUrl;

	public MobileNativeRateUs (string title, string message) {
		this.title = title;
		this.message = message;
	}

	public void SetAndroidAppUrl (string url) {
		appUrl = url;
	}

	public void Start () {
		Console.WriteLine ("[rate] " + title);
		GameObject dialog = new GameObject ("RateDialog");
		Label (dialog, "title").text = title;
		Label (dialog, "message").text = message;
		foreach (MNDialogResult result in Enum.GetValues (typeof(MNDialogResult))) {
			GameObject button = new GameObject (result.ToString ());
			button.transform.SetParent (dialog.transform);
			MNDialogResult answer = result;
			button.AddComponent<Button> ().onClick = () => {
				UnityEngine.Object.Destroy (dialog);
				if (answer == MNDialogResult.RATED) {
					Application.OpenURL (appUrl);
				}
				OnComplete (answer);
			};
		}
	}

	static Text Label (GameObject dialog, string name) {
		GameObject label = new GameObject (name);
		label.transform.SetParent (dialog.transform);
		return label.AddComponent<Text> ();
	}
}
