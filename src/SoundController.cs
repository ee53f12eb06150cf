using UnityEngine;

/// <summary>
/// Plays one-shot clips at the world origin. Each call creates a temporary source, so clips can
/// overlap.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController SoundCtl;												// Variable use with all script

	public AudioClip soundButton;														// Sound when clicked button
	public AudioClip soundFail;															// Sound when lose game
	public AudioClip soundWin;															// Sound when win game	
	public AudioClip soundTrue;															// Sound when choose character true
	public AudioClip soundKey;															// Sound when choose character wrong

	void Awake() {
		SoundCtl = this;
	}
	
	public void soundInButton() {														// Sound when click button in game
		AudioSource.PlayClipAtPoint(soundButton,new Vector3(0,0,0));
	}
	
	public void soundInFail() {															// Sound when lose game
		AudioSource.PlayClipAtPoint(soundFail,new Vector3(0,0,0));
	}
	
	public void soundInWin() {															// Sound when win game
		AudioSource.PlayClipAtPoint(soundWin,new Vector3(0,0,0));
	}
	
	public void soundInTrue() {															// Sound when up character is true
		AudioSource.PlayClipAtPoint(soundTrue,new Vector3(0,0,0));
	}
	
	public void soundInKey() {															// Sound when up character is wrong
		AudioSource.PlayClipAtPoint(soundKey,new Vector3(0,0,0));
	}
}
