/*
 * Opens Unity's Social leaderboard UI when Show is called, bypassing SocialManager.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ShowLeaderboard : MonoBehaviour
{

    public void Show()
    {
        Social.ShowLeaderboardUI();
    }
}
