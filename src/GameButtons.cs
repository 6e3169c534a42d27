/*
 * Handles the menu buttons: purchases and restores through IAPManager, achievements and
 * leaderboard through SocialManager, mirroring the screen, and opening or closing the settings
 * fan. FlipUI sets the static JustFlipped and StartCooldown fields, and SettingsToggle tracks the
 * open state in _settings while animating the gear and three sliding buttons.
 */
using UnityEngine;

public class GameButtons : MonoBehaviour {

	public SkillShot Game;

	public Rotate Rotate;
	public RotateIndef Settings;

	public Moving Music;
	public Moving Sound;
	public Moving Swap;

	public NButtonContainer MusicButton;
	public NButtonContainer SoundButton;
	public NButtonContainer SwapButton;

	public static bool JustFlipped;

	public bool _settings = false;

	public static float StartCooldown;

	public void RotateAdsBar() {
		Rotate.StartForward();
	}

	// Use this for initialization
	void Start () {
		// Each button container is the first child of its Moving object, so the hierarchy order
		// matters.
		MusicButton = Music.transform.GetChild(0).GetComponent<NButtonContainer>();
		SoundButton = Sound.transform.GetChild (0).GetComponent<NButtonContainer> ();
		SwapButton = Swap.transform.GetChild (0).GetComponent<NButtonContainer> ();
	}

	public void BuyRemoveAds() {
		IAPManager.Buy("No Ads");
	}

	public void RestoreIAPs() {
		IAPManager.Restore();
	}

	void lol(string inAppID, string receipt, bool succeeded) {
		
	}

	public void FlipUI() {
		Camera.main.GetComponent<GameCamera>().Flip();
		Game.FlipUI();
		JustFlipped = true;
		// StartCooldown becomes a timestamp half a second ahead of now.
		StartCooldown = Time.time + 0.5f;
	}

	public void ShowAchievements() {
		SocialManager.ShowAchievements();
	}

	public void ShowLeaderboard() {
		SocialManager.ShowLeaderboard("HighScore");
	}

	public void SettingsToggle() {
		if(_settings == true) {
			// Close
			_settings = false;

			Settings.RotatingClockwise = true;
			Settings.StartRotating();

			// Closing reverses the opening stagger: Swap moves at once, Sound after 0.1 s and
			// Music after 0.2 s.
			Music.MoveBackwardDelay(0.2f);
			Sound.MoveBackwardDelay(0.1f);
			Swap.MoveBackward();

			MusicButton.DisableButtons();
			SoundButton.DisableButtons();
			SwapButton.DisableButtons();

			// The gear spins only for this fixed delay, and both branches schedule the same stop.
			Invoke("RotateStop", 0.4222f);
		}
		else {
			// Open
			_settings = true;

			Settings.RotatingClockwise = false;
			Settings.StartRotating();

			Music.MoveForward();
			Sound.MoveForwardDelay(0.1f);
			Swap.MoveForwardDelay(0.2f);


			MusicButton.EnableButtons();
			SoundButton.EnableButtons();
			SwapButton.EnableButtons();

			Invoke("RotateStop", 0.4222f);
		}
	}

	void RotateStop() {
		Settings.EndRotating();
	}
}
