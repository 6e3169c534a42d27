/*
 * Opens Unity's Social achievements UI when Show is called, bypassing SocialManager.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ShowAchievements : MonoBehaviour
{

    public void Show()
    {
        Social.ShowAchievementsUI();
    }
}
