/*
 * Signs in the local user through Unity's Social API on Start. After a successful sign-in it
 * reports a fixed score to the "HighScore" leaderboard, and when the report's callback arrives it
 * opens the leaderboard UI whatever the result.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class NSocial : MonoBehaviour {

	void Start () {
		Authenticate();
	}

	private void AGSReadyHandler() {

	}

	private void AGSNotReadyHandler(string pError) {

	}

	private void Authenticate() {
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	private void AndroidReport(bool pSuccess) {
	}

	private void ProcessAuthentication (bool pSuccess) {
		if(pSuccess) {
			Debug.Log("Authenticated, checking achievements");
			Social.ReportScore(11111L, "HighScore", ScoreReported);
		} else {
			Debug.Log("Failed to authenticate");
		}
	}

	private void ScoreReported(bool pSuccess) {

		Social.ShowLeaderboardUI();
		Debug.Log("success");
	}
	
	void Update () {
		
	}
}
