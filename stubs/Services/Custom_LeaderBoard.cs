// Stand-in for the leaderboard service: no network; a posted score is only logged.
using UnityEngine;

public class Custom_LeaderBoard
{
	public static Custom_LeaderBoard _instance = new Custom_LeaderBoard ();

	public void PostScore (int score)
	{
		Debug.Log ("LeaderBoard: level " + score + " posted");
	}
}
