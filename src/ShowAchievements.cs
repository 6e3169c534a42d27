using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ShowAchievements : MonoBehaviour
{

    public ShowAchievements()
    {

    }

    public void Show()
    {
        Social.ShowAchievementsUI();
    }
}
