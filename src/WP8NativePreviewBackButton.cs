/*
 * Draws a green "Back" button on a persistent object whenever the current scene differs from the
 * one loaded when it awoke, and reloads that first scene when pressed.
 */
using UnityEngine;

/**<
 * a button to add back into windows phone native ui bar
 */
public class WP8NativePreviewBackButton : WPNFeaturePreview { 

	public static WP8NativePreviewBackButton Create() {
		return new GameObject ("BackButton").AddComponent<WP8NativePreviewBackButton>();
	}

	private string initalSceneName = "scene";


	void Awake () {
		// Without this the button would be destroyed by the first scene change and never appear.
		DontDestroyOnLoad (gameObject);
		initalSceneName = Application.loadedLevelName;
	}

	void OnGUI() {
		float buttonWidth = 120.0f;
		// Example: on an 800-pixel-wide screen x is 800 - 144 = 656 and y is 24, giving a 120 by
		// 48 button near the top right.
		float x = Screen.width - buttonWidth * 1.2f;
		float y = buttonWidth * 0.2f;

		if (!Application.loadedLevelName.Equals (initalSceneName)) {
			
			Color backupColor = GUI.color;
			GUI.color = Color.green;
			if (GUI.Button (new Rect (x, y, buttonWidth, buttonWidth * 0.4f), "Back")) {
				Application.LoadLevel (initalSceneName);
			}
			// Restores the colour so later GUI drawing is not tinted green.
			GUI.color = backupColor;
		}
	}

}
