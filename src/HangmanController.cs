/*
 * Shows one more piece of the hangman drawing for each wrong guess by counting tries down through
 * a fixed nine-part array; once every part is shown, isDead reports true until reset hides them
 * all again.
 */
using UnityEngine;

public class HangmanController : MonoBehaviour {

	public static HangmanController Hangman;

	public GameObject pillars1;
	public GameObject pillars2;
	public GameObject pillars3;
	public GameObject head;
	public GameObject body;
	public GameObject leftHand;
	public GameObject rightHand;
	public GameObject leftFoot;
	public GameObject rightFoot;

	int tries;
	GameObject[] parts;

	void Awake()
	{
		Hangman = this;
	}

	void Start() {
		// Listed in reverse: tries starts at 8, so punish reveals pillars1 first and rightFoot
		// last; after the ninth call tries is -1 and isDead returns true.
		parts = new GameObject[]{
			rightFoot,
			leftFoot,
			rightHand,
			leftHand,
			body,
			head,
			pillars3,
			pillars2,
			pillars1
		};

		reset ();
	}

	public bool isDead() {
		if (tries < 0) {
			return true;
		}
		return false;
	}

	public void punish() {
		if (tries >= 0) {
			parts [tries--].SetActive (true);
		}
	}

	public void reset() {
		// A reset called before Start has built parts does nothing.
		if (parts == null) {
			return;
		}
		tries = parts.Length - 1;
		foreach (GameObject g in parts) {
			g.SetActive (false);
		}
	}
}
