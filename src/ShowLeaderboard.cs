using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ShowLeaderboard : MonoBehaviour
{

    public ShowLeaderboard()
    {

    }

    public void Show()
    {
        Social.ShowLeaderboardUI();
    }
}
