// Stand-in for the sign-in and leaderboard server: it keeps each leaderboard's best score for this
// run and prints the leaderboards when asked to show them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_GameServiceManager : MonoBehaviour {
	readonly Dictionary<string, long> best = new Dictionary<string, long> ();

	public void Connect () {
		Console.WriteLine ("[game services] connected");
	}

	public void SubmitScore (string leaderBoardId, long score) {
		long old;
		if (!best.TryGetValue (leaderBoardId, out old) || score > old) {
			best [leaderBoardId] = score;
		}
		Console.WriteLine ("[game services] score " + score + " submitted to " + leaderBoardId);
	}

	public void ShowLeaderBoardUI (string leaderBoardId) {
		long score;
		best.TryGetValue (leaderBoardId, out score);
		Console.WriteLine ("[game services] leaderboard " + leaderBoardId + ": best " + score);
	}

	public void ShowLeaderBoardsUI () {
		Console.WriteLine ("[game services] leaderboards: " + (best.Count == 0 ? "no scores yet" : string.Join (", ", best)));
	}
}
