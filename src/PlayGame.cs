using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Runs one hangman round: it stores the answer, reveals letters, handles hints, scores and the
/// end-of-round panels.
/// </summary>
public class PlayGame : MonoBehaviour
{	
	public static PlayGame Play;
	
	public Text wordIndicator;																// Text name answer 
	public Text wordIndicatorGameOver;														// Text name answer gameover pannel
	public Text txtScore;																	// Text number Score 
	public Text txtScoreGameOver;															// Text cumber Score gameover pannel
	public Text txtHighScore;																// Text number HightScore
	public Text intletters;																	// Text number lenght answer of name
	public Text txtCategory;																// Text name category
	public Text intRound;																	// Text number round count
	
	public Image iconWinFail;																// Image icon win Winpannel or icon lose Gameoverpannel
	public Image iconMedal;																	// Image of score and value of icon
	public Sprite iconWin;																	// Image icon win Winpannel
	public Sprite iconFail;							      									// Image icon lose Gameoverpannel
	public Sprite iconMedal0;                     											// Image icon medal (score < 100) 
	public Sprite iconMedal1;                     											// Image icon medal (100 <= score < 300)
	public Sprite iconMedal2;                     											// Image icon medal (300 <= score < 500)
	public Sprite iconMedal3;                     											// Image icon medal (500 <= score < 700)
	public Sprite iconMedal4;                     											// Image icon medal (700 <= score < 900)
	public Sprite iconMedal5;                     											// Image icon medal (>= 900)
	
	public GameObject txtWin;																// Game object text "win"
	public GameObject txtGameOver;															// Game object text "lose"

	public GameObject txtHintFree;                  										// Game object text "100% free hint"
	public GameObject txtHintNotFree;																// Game object text "click to vide"
	
	public GameObject buttonMenu;															// Button Menu (back menu game)
	
	public GameObject buttonShareFacebook;													// Button Share on Facebook
	public GameObject buttonShareTwitter;													// Button Share on Twitter
	
	public GameObject buttonHome;															// Button Home in Menu
	public GameObject buttonBack;															// Button Back in Menu
	public GameObject buttonHintFree;														// Button Hint Free in Menu
	public GameObject buttonHintAds;														// Button Hint view Ads in Menu
	public GameObject buttonNext;															// Button Next Game in Menu
	public GameObject buttonNew_GameOver; 													// Button New game (repaly game after lose game)
	public GameObject buttonNew_Box;														// Button New game (repaly game after click RePlay when in Menu)
	public GameObject button_HighScore;														// Button show highscore

	string word;																			// Will hold name answeg
	string tempHint;																		// String hint game
	int round;																				// Variable count round
	public int scoreInit;																	// Variable value add score when true
	/// <summary>
	/// One slot per letter of the answer. A value of 0 means the letter is not guessed yet, and
	/// updateWordIndicator shows it as '_'.
	/// </summary>
	char [] revealed;																		// Var hold string name is answer
	
	public bool completed;																	// Variable check game is gameover
	
	/// <summary>
	/// Counts presses of the free hint. Only the first press since startGame gives a hint.
	/// </summary>
	int checkClickHintNoDouble;																// Varable check click hint (no Double click)

	void Awake() {
		Play = this;																		// Variable use all Script
		// This runs in Awake, so intRound must already be assigned in the inspector.
		resetRound();																		// Reset when start game
	}
	
	public void readfile() {																// Read file game in folder Words
		Dictionary.dictionary.loadFile();
	}
	
	public void readLine() {																// Get name with xml file was loaded
		Dictionary.dictionary.nextLine();
	}
	
	public void emptyfile() {																// Empty List when play change word
		Dictionary.dictionary.emptyList();
	}

	public void startGame() {																// All object game, Script game load when start game 
		checkClickHintNoDouble = 0;
		// The new word has to be set before checkInput(" ") below, because that call reads
		// revealed and word.
		setWord(Dictionary.dictionary.nextLine());
		completed = false;
		
		HangmanController.Hangman.reset();													// Hangman reset (clear value image and text when play again)
		MenuController.Menu.GamePlay.SetActive(true);										// Show Pannel game play
		Keybroard.keyboard.setKeyboard_Language();											// Show Keyboard
		Keybroard.keyboard.setAllKeyboardON();												// Keyboard start game (back alpha word)
		MenuController.Menu.GameOver.SetActive(false);										// Hidden game over panel
		txtWin.SetActive(false);															// Hidden text win
		txtGameOver.SetActive(false);														// Hidden text game over
		MenuController.Menu.MenuConfirm_Box.SetActive(false);								// Hidden Menu Confirm_Box
		buttonHintFree.SetActive(true);														// Show Hint free
		txtHintFree.SetActive(true);                       									// Show text 100% hint free
		buttonHintAds.GetComponent<Button>().interactable = true;							// Reload Hint Ads
		buttonHintAds.SetActive(false);														// Hidden button Hint Ads
		txtHintNotFree.SetActive(false);													// Hide text click to view ads
		updateScore();																		// Show score and highscore when start game
		updateHighScore();
		txtCategory.text = GameController.Main.SetCategoryCurrentNameInStartGame(PlayerPrefs.GetInt("categoryID"),PlayerPrefs.GetInt("languageID")); 									// Show name category start game
		// A space is not treated as a wrong guess, but check(' ') still runs. That reveals any
		// space characters in multi-word answers.
		checkInput(" ");																	// Clear state when start game
		GameController.Main.LoadInterstitialAd();											// Load Ads full view in Game
		// Ads only start once checkFullInstall reaches 3. PopUpController raises that value by one
		// on each launch that has a connection.
		if(PlayerPrefs.GetInt("checkFullInstall") >= 3) {
			GameController.Main.ShowBannerAd_UpperCenter();
			GameController.Main.countToViewAds++;
			// The interstitial shows every countViewAds rounds. The equality test only works if
			// countViewAds is at least 1.
			if(GameController.Main.countToViewAds == GameController.Main.countViewAds) {
				GameController.Main.ShowInterstitialAd();
				GameController.Main.countToViewAds = 0;
			}
		}
	}

	public void setWord (string wordIn) {													// Set word answer of ma Game
		wordIn = wordIn.ToUpper();
		word = wordIn;
		revealed = new char[word.Length];
		// The leading space is kept for display only. For example, "APPLE" shows " 5".
		intletters.text = " " + word.Length;
		wordIndicatorGameOver.text = word;

		updateWordIndicator();
	}

	public void updateWordIndicator() {														// Update word array when game play
		string temp = string.Empty;
		
		for(int i = 0; i < revealed.Length; i++) {
			char c = revealed[i];
			
			// A revealed space stays a space here, so the word breaks are visible. For example,
			// revealed {A,0,0} shows "A _ _ ".
			if(c == 0) {
				c = '_';
			}
			
			temp += c;
			temp += ' ';
		}
		
		wordIndicator.text = temp;
	}
	
	public void checkInput (string s) {														// Check character user is true or false
		// Only single characters are judged. A wrong guess adds one hangman stage, and a space
		// never costs one.
		if(s.Length == 1 && !check(s.ToUpper()[0]) && s != " ") {
			SoundController.SoundCtl.soundInKey();											// Play sound when Key wrong
			HangmanController.Hangman.punish();												// Punish
			if(HangmanController.Hangman.isDead()) {										// Is out of image hangman
				completed = true;															// Lose game with all image hangman die
			}
		}
		
		if(completed) {																		// Game is end
			// The high score is saved before the labels are refreshed, so updateHighScore shows
			// the new best.
			if(GameController.Main.score > PlayerPrefs.GetInt("highScore")) {				// Update highscore when player out of word 	
				PlayerPrefs.SetInt("highScore",GameController.Main.score);
			}
			updateScore();
			updateHighScore();
			wordIndicator.text = word;														// Show total answer
			if(HangmanController.Hangman.isDead()) {										// User is out of image hangman
				GameOver_Lost();															// View screen game over
			}
			else {
				GameOver_Win();																// View screen win
			}
			
		}
	}
	
	/// <summary>
	/// Reveals every position that matches c and returns true if c is in the word at all. A letter
	/// guessed again returns true but changes nothing.
	/// </summary>
	public bool check(char c) {																// Function check key enter
		bool result = false;
		int count = 0;
		bool changed = false;

		for(int i = 0; i < revealed.Length; i++) { 
			if(c == word[i]) {																// Key back true
				result = true;
				
				if(revealed[i] == 0) {
					revealed[i] = c;
					changed = true;
				}
			}
			
			if(revealed[i] != 0) {
				// Counts all revealed slots, not just the new ones. When the whole word is done,
				// count equals the word length.
				count++;
			}
		}
		
		if(changed) {
			if(count == revealed.Length) {
				completed = true;
				// The round bonus is the word length times scoreInit. For example, a 6-letter word
				// with scoreInit 10 adds 60.
				GameController.Main.score += scoreInit*count;
				updateScore();
				
			}
			
			updateWordIndicator();
			// Spaces revealed at the start of a round do not play the correct-guess sound.
			if(c != ' ') {
				SoundController.SoundCtl.soundInTrue();
			}
		}
		
		return result;
	}

	public void updateScore() {
		txtScore.text = GameController.Main.score + string.Empty;
		txtScoreGameOver.text = GameController.Main.score + string.Empty;
	}
	
	public void updateHighScore() {
		txtHighScore.text = PlayerPrefs.GetInt("highScore") + string.Empty;
	}
	
	public void resetScore() {
		GameController.Main.score = 0;
		updateScore();
	}
	
	public void updateRound() {
		round ++;
		intRound.text = string.Empty + round;
	}
	
	public void resetRound() {
		round = 0;
		intRound.text = string.Empty + round;
	}
	
	public void GameOver_Lost() {															// When lose in game => Show GameOverPannel
		// Runs the press effect on the Next button even though it is hidden on the next line.
		StartCoroutine(MenuController.DelayButton(buttonNext));								// Delay time GameOverPannel play with lastest click
		buttonNext.SetActive(false);														// Hidden button next
		buttonNew_GameOver.SetActive(true);													// Continue game (Replay)
		txtGameOver.SetActive(true);														// Visable text lose
		iconWinFail.sprite = iconFail;														// Visable icon fail
		checkMedal();																		// Show medal icon by score
		SoundController.SoundCtl.soundInFail();												// Play sound Fail
		PlayerPrefs.SetInt("ScreenCurrent",8);		
		
		StartCoroutine(DelayGameOver());	
	}
	
	public void GameOver_Win() {															// Game win => Show GameOverPannel								
		buttonNext.SetActive(true);															// Continue game (Next game)
		buttonNew_GameOver.SetActive(false);												// Hidden button New game
		txtWin.SetActive(true);																// Visable text win
		iconWinFail.sprite = iconWin;														// Visable icon win
		checkMedal();																		// Show medal icon by score
		SoundController.SoundCtl.soundInWin();												// Play Sound small win
		PlayerPrefs.SetInt("ScreenCurrent",8);
		StartCoroutine(DelayGameOver());
		// A win adds one to the round here, once for each round won.
		updateRound();																		// Update round + 1 when win game
	}
	
	IEnumerator DelayGameOver() {
		// GamePlay is hidden right away, and GameOver shows a frame-delayed 0.1 s later.
		MenuController.Menu.GamePlay.SetActive(false);
		yield return new WaitForSeconds(.1f);
		MenuController.Menu.GameOver.SetActive(true);
	}
	
	/// <summary>
	/// Medal bands are: under 100, 100–299, 300–499, 500–699, 700–899, and 900 or more. Each score
	/// falls into exactly one band.
	/// </summary>
	public void checkMedal() {
		if(GameController.Main.score < 100) {
			iconMedal.sprite = iconMedal0;
		}
		if(GameController.Main.score >= 100 && GameController.Main.score < 300) {
			iconMedal.sprite = iconMedal1;
		}
		if(GameController.Main.score >= 300 && GameController.Main.score < 500) {
			iconMedal.sprite = iconMedal2;
		}
		if(GameController.Main.score >= 500 && GameController.Main.score < 700) {
			iconMedal.sprite = iconMedal3;
		}
		if(GameController.Main.score >= 700 && GameController.Main.score < 900) {
			iconMedal.sprite = iconMedal4;
		}
		if(GameController.Main.score >= 900) {
			iconMedal.sprite = iconMedal5;
		}
	}
	
	public void btnMenu() {																	// When click button menu => show pannel confirm popup behind game play
		SoundController.SoundCtl.soundInButton();											// Play sound click button
		StartCoroutine(MenuController.DelayButton(buttonMenu));
		StartCoroutine(DelaybtnMenu());
		PlayerPrefs.SetInt("ScreenCurrent",6);												
	}
	
	IEnumerator DelaybtnMenu() {
		yield return new WaitForSeconds(.1f);
		MenuController.Menu.GamePlay.SetActive(false);
		MenuController.Menu.MenuConfirm_Box.SetActive(true);	
	}
	
	public void btnBack_MenuConfirm_Box() {													// When click button back => show pannel game play & hidden pannel menu confirm
		SoundController.SoundCtl.soundInButton();											
		StartCoroutine(MenuController.DelayButton(buttonBack));
		StartCoroutine(DelaybtnBack_MenuConfirm_Box());
		PlayerPrefs.SetInt("ScreenCurrent",5);												

	}
	
	IEnumerator DelaybtnBack_MenuConfirm_Box() {
		yield return new WaitForSeconds(.1f);
		MenuController.Menu.MenuConfirm_Box.SetActive(false);
		MenuController.Menu.GamePlay.SetActive(true);
	}
	
	public void btnHome_MenuConfirm_Box() {													// When click button home => show pannel home & hidden menu confirm and game play
		SoundController.SoundCtl.soundInButton();
		StartCoroutine(MenuController.DelayButton(buttonHome));
		StartCoroutine(DelaybtnHome_MenuConfirm_Box());
		
	}
	
	IEnumerator DelaybtnHome_MenuConfirm_Box() {
		yield return new WaitForSeconds(.1f);
		PlayerPrefs.SetInt("ScreenCurrent",1);
		MenuController.Menu.MenuConfirm_Box.SetActive(false);
		MenuController.Menu.gamePlay_Hide();
		MenuController.Menu.MenuHome_Show();
		resetScore();
		resetRound();
		GameController.Main.HiddenBannerAd_UpperCenter();
	}
	
	public void btnRePlay_MenuConfirm_Box() {												// When click button replay (RePlay = new game) 
		SoundController.SoundCtl.soundInButton();											
		StartCoroutine(MenuController.DelayButton(buttonNew_Box));
		StartCoroutine(DelaybtnRePlay_MenuConfirm_Box());
		// Calls the Game Over new-game path, which resets score and round and plays its own sound
		// and button effect too.
		btnNewGame();
		PlayerPrefs.SetInt("ScreenCurrent",5);												
	}
	
	IEnumerator DelaybtnRePlay_MenuConfirm_Box() {
		yield return new WaitForSeconds(.1f);
		MenuController.Menu.MenuConfirm_Box.SetActive(false);
		MenuController.Menu.GamePlay.SetActive(true);
	}
	
	public void btnHintFree() {																// When click button hint free
		// Counts up on every tap, so repeated taps after the first are ignored until startGame
		// sets it back to 0.
		checkClickHintNoDouble = checkClickHintNoDouble + 1;
		if(checkClickHintNoDouble == 1) {
			SoundController.SoundCtl.soundInButton();
			StartCoroutine(MenuController.DelayButton(buttonHintFree));
			StartCoroutine(DelayButtonHintFree());
			Hint();
		}
	}
	
	IEnumerator DelayButtonHintFree() {
		yield return new WaitForSeconds(.1f);
		buttonHintAds.SetActive(true);														// Show button hint ads
		buttonHintFree.SetActive(false);													// Hide button hint free in next character
		txtHintFree.SetActive(false);														// Hide text free because no free
		txtHintNotFree.SetActive(true);														// Show tetx click to view ads 
		yield return new WaitForSeconds(.1f);
	
	}
	
	public void btnHintAds() {																// When click button Hint Ads => View ads => Maybe click to hint
		SoundController.SoundCtl.soundInButton();										
		StartCoroutine(MenuController.DelayButton(buttonHintAds));	
		// Without a connection, no hint is given and the connection alert is shown instead.
		if(GameController.Main.checkConnection() == true) {
			GameController.Main.ShowInterstitialAd();
			// Disabled until the next startGame, so each round allows one ad hint.
			buttonHintAds.GetComponent<Button>().interactable = false;						// One time in One ads loaded => Disable button when click button "click to hint"
			Hint();																			// Show word hint	
		}
		else {
			MenuController.Menu.GamePlay.SetActive(false);
			ConnectionController.connectionController.Show_AlertConnectionHint();
			PlayerPrefs.SetInt("ScreenCurrent",7);		
		}
	}
	
	/// <summary>
	/// Picks the first unrevealed letter and passes it to the keyboard as if it had been pressed.
	/// If every letter is already revealed, the last tempHint is sent again.
	/// </summary>
	public void Hint() {																	// Function hint (choose in array[key then disable key in Keyboard]
		for(int i = 0; i < revealed.Length; i++) {
			if(revealed[i] == 0) {
				tempHint = word[i] + string.Empty;
				break;
			}
		}
		Keybroard.keyboard.checkKey(tempHint);
	}
	
	public void btnNewGame() {																// Button new game (when lose game => replay game)
		SoundController.SoundCtl.soundInButton();										
		StartCoroutine(MenuController.DelayButton(buttonNew_GameOver));	
		StartCoroutine(DelaybtnNewGame());
		PlayerPrefs.SetInt("ScreenCurrent",5);		
	}
	
	IEnumerator DelaybtnNewGame() {
		// startGame runs first and resetScore after it, so the score is zeroed after the new round
		// is set up.
		yield return new WaitForSeconds(.3f);
		startGame();
		resetScore();
		resetRound();
	}
	
	public void btnNextGame() {																// Button next game (when win game in game over box
		SoundController.SoundCtl.soundInButton();										
		StartCoroutine(MenuController.DelayButton(buttonNext));
		StartCoroutine(DelaybtnNextGame());
		PlayerPrefs.SetInt("ScreenCurrent",5);		
		// The rate prompt is checked after each round won, using the flag set once in
		// RateAppController.Awake.
		if(RateAppController.Rate.showRate) {
			RateAppController.Rate.RatePopUp();
		}	
	}
	
	IEnumerator DelaybtnNextGame() {
		yield return new WaitForSeconds(.3f);
		startGame();
	}
	
	public void btnShareFB() {																// Button share on Facebook in game over box
		SoundController.SoundCtl.soundInButton();										
		StartCoroutine(MenuController.DelayButton(buttonShareFacebook));	
		StartCoroutine(GameController.Main.shareFBScreenShoot());
	}
	
	public void btnShareTwitter() {															// Button share on Twitter in game over box
		SoundController.SoundCtl.soundInButton();										
		StartCoroutine(MenuController.DelayButton(buttonShareTwitter));	
		GameController.Main.shareTwitterLink();
	}
	
	public void btn_HighScore() {															// Button submit score to leaderboard																
		SoundController.SoundCtl.soundInButton();										
		StartCoroutine(MenuController.DelayButton(button_HighScore));	
		GameServices.gameservices.submitScoreLeaderBoard();
	}
	
	public void btnHome_GameOver_Box() {
		SoundController.SoundCtl.soundInButton();
		StartCoroutine(MenuController.DelayButton(buttonHome));
		MenuController.Menu.GameOver.SetActive(false);
		PlayerPrefs.SetInt("ScreenCurrent",1);
		MenuController.Menu.gamePlay_Hide();
		MenuController.Menu.MenuHome_Show();
		resetScore();
		resetRound();
		GameController.Main.HiddenBannerAd_UpperCenter();
	}
}
