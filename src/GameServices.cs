/*
 * Opens the game-service connection and then, in a coroutine, either shows all leaderboards or
 * submits the saved high score to one leaderboard and shows that leaderboard; each follow-up call
 * runs half a second after Connect was requested.
 */
using UnityEngine;
using System.Collections;

public class GameServices : MonoBehaviour {

	public static GameServices gameservices;

	private string leaderBoardIDAndroid = "com.JaldeTra.HangmanFr";

	void Awake()
	{
		gameservices = this;
	}

	public void showLeaderBoard()
	{

		SA_Singleton<UM_GameServiceManager>.instance.Connect ();
		StartCoroutine (DelayshowLeaderBoard ());


	}
	IEnumerator DelayshowLeaderBoard()
	{
		yield return new WaitForSeconds (0.5f);
		SA_Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI ();
	}
	public void submitScoreLeaderBoard()
	{
		SA_Singleton<UM_GameServiceManager>.instance.Connect ();
		StartCoroutine (DelaysubmitScoreLeaderBoard ());
	}
	IEnumerator DelaysubmitScoreLeaderBoard()
	{
		yield return new WaitForSeconds (0.5f);
		// PlayerPrefs.GetInt returns 0 when "highScore" was never saved, so a score of zero is
		// submitted in that case.
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore ( leaderBoardIDAndroid, PlayerPrefs.GetInt ("highScore"));
		yield return new WaitForSeconds (0.5f);
		SA_Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI (leaderBoardIDAndroid);
	}


}
