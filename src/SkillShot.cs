/*
 * Runs the game's menus, rounds, scoring and saved statistics from one instance published through
 * Instance. Start loads the high score, play time, round count, the last-100-scores queue and the
 * ad, rating, sound and flip flags from PlayerPrefs. StartGame chains StartGame2 and StartGame3
 * through Invoke in half-second steps to animate the intro. Begin hides the menu as play starts,
 * and AddScore counts points and levels. Reset closes a round through ScoreReset, which saves
 * stats and reports achievements, then brings the menu back and may show a rating popup or an ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class SkillShot : MonoBehaviour {

	public static SkillShot Instance;
	public Moving Music;
	public Moving Swap;
	public Moving Sound;
	public Moving Leaderboard;
	public Moving NoAds;
	public Moving Achievements;
	public Moving Settings;
	public Moving Help;
	public Moving HighScoreMove;
	public AlphaChange HighScoreAlphaChange;
	public AlphaChange ScoreAlphaChange;
	public Transform NoAdsButton;
	public Transform RestorePurchaseButton;
	public Transform RemoveAdsButton;
	public Rotate NoAdsRotater;
	/// <summary>
	/// Static, so its value is shared by every instance; StartGame sets it to false once the intro
	/// is left.
	/// </summary>
	public static bool IntroScreen = true;
	public int CurrentLevel;
	public int[] LevelThresholds;
	public Ball Ball;
	public VerticalBar VertBar;
	public Text ScoreText;
	public Text HighScoreText;
	public Moving CopyrightNotice;
	public int Score;
	public int LastScore;
	public bool Paused
	{
		get;
		private set;
	}
	public bool Flipped;
	public Moving HorizontalBar;
	public AlphaChange TapUI;
	public AlphaChange Galvetra;
	public AlphaChange WallBall;
	public AlphaChange TapToStart;
	public AlphaChange RecommendedPlaystyle;
	public Moving[] MovedAfterIntro;
	public GameObject ScreenMask;
	public TrailRenderer TrailRenderer;
	public Text DebugText;
	public AudioCrossFade CrossFade;
	public AudioClip MenuBGM;
	public AudioClip BGM;
	public AudioClip Crashs;
	public AudioSource MenuBGMLoop;
	public AudioSource BGMLoop;
	public AudioSource BGMCrashes;
	public LocalRotate VertRotater;
	public AudioFadeIn FadeIn;
	public AudioFadeOut FadeOut;
	GameButtons _gameButtons;
	public MusicButton MusicButton;
	public SoundButton SoundButton;
	public bool Tutorial;
	public GameObject Hand1;
	public GameObject Hand2;
	public GameObject Hand3;
	public GameObject Check1;
	public GameObject Check2;
	public NButtonContainer[] ButtonContainers;
	public NButtonContainer[] DisableAtTutorial;
	public NButtonContainer[] DisableAtStart;
	public bool IsCircle = true;
	public bool CheckedHighScore;
	public int AdCounter;
	public float LastAdTime;
	public float AdTimeDelta = 100f;
	public AudioPitchDown PitchDown;
	public Sprite Circle;
	public Sprite Square;
	public GameObject TextTut;
	public AlphaChange[] TextTutAC;
	public AlphaChange TutorialArrowAC;
	public Moving TutorialArrowMove;
	public GameObject[] TextTutElements;
	public GameObject TutFrame1;
	public GameObject TutFrame3;
	public GameObject TutFrame1Pixel;
	public GameObject TutFrame3Pixel;
	public GameObject RatePopup;
	public GameObject PurchaseText;

	float lastGameTime;
	public float AllGameTime;
	public int RoundsPlayed;
	public int[] Average100;
	public int TimesBounced;
	public int NoAdsBought;
	public int RatedGame;
	public int NoMusic;
	public int NoSound;
	public int GameFlipped;
	public AudioSource StartAudioSource;
	
	int _lastRandomAudio = -1;
	
	/// <summary>
	/// Holds 100 scores, oldest first: Start enqueues 100 saved values and ScoreReset always
	/// dequeues one before enqueuing the new score.
	/// </summary>
	public Queue<int> Average100Stack = new Queue<int>();
	public bool ShowInterstitial = true;
	public float Average100Stat
	{
		get
		{
			float sum = 0;
			int[] queueList = Average100Stack.ToArray();
			// Walks back from the newest entry at index 99 over at most RoundsPlayed entries and
			// stops at index 0. For example, RoundsPlayed 3 sums indices 99, 98 and 97 and divides
			// by 3, while RoundsPlayed 150 sums all 100 and divides by 100.
			for(int i = 99; i > 99-RoundsPlayed; i--)
			{
				if (i < 0)
				{
					break;
				}
				sum += queueList[i];
			}
			
			if (RoundsPlayed > 0)
			{
				sum /= Mathf.Min(100, RoundsPlayed);
			}
			else
			{
				sum = 0;
			}
			return sum;
		}
	}
	
	public void ChangeBall()
	{
		IsCircle = !IsCircle;
	}

	/// <summary>
	/// StartFlip follows at 0.25 s when the saved layout is flipped, and StartGame2 at 0.5 s, which
	/// schedules StartGame3 0.5 s later. Invoke finds methods by name string, so renaming them
	/// breaks the chain without a compile error.
	/// </summary>
	public void StartGame()
	{
		IntroScreen = false;
		HorizontalBar.MoveForward();
		VertRotater.Begin();
		Ball.Move();
		Galvetra.ChangeForward();
		WallBall.ChangeForward();
		if (GameFlipped == 1)
		{
			Invoke("StartFlip", 0.25f);
		}
		Invoke("StartGame2", 0.5f);
	}
	
	public void StartFlip()
	{
		// Calls GameButtons' FlipUI, not this class's own; _gameButtons is only assigned in Start.
		_gameButtons.FlipUI();
	}

	void RandomInterstitial(bool succeeded, string errorMessage)
	{
		
	}
	
	void StartGame2()
	{
		// Second intro step: sets the trail length, brings in the menu with Achievements and Help
		// staggered 0.1 s apart, shows NoAds only when ads were not bought, and makes the ball
		// tappable.
		TrailRenderer.time = 0.2f;
		TapUI.ChangeForward();
		TapToStart.ChangeForward();
		for(int i = 0; i < MovedAfterIntro.Length; i++)
		{
			MovedAfterIntro[i].MoveForward();
		}
		Leaderboard.MoveForward();
		Achievements.MoveForwardDelay(0.1f);
		Help.MoveForwardDelay(0.2f);
		if (NoAdsBought == 0)
		{
			NoAds.MoveForward();
		}
		HighScoreMove.MoveForward();
		HighScoreAlphaChange.ChangeForward();
		Invoke("StartGame3", 0.5f);
		TutorialArrowAC.ChangeForward();
		Ball.Tappable = true;
		Ball.StartIngameTutorial();
		RecommendedPlaystyle.ChangeForward();
	}

	public void Pause()
	{
		Paused = true;
	}
	
	public void Resume()
	{
		Paused = false;
	}

	void RateSuccess()
	{
		Application.OpenURL("market://details?id=com.galvetra.skill_shot/");
		// Both RateSuccess and RateFail persist RatedGame = 1, which is what stops Reset from
		// offering the rating popup again.
		RatedGame = 1;
		PlayerPrefs.SetInt("RatedGame", 1);
		PlayerPrefs.Save();
	}
	
	void RateFail()
	{
		Debug.Log("RATE FAIL");
		RatedGame = 1;
		PlayerPrefs.SetInt("RatedGame", 1);
		PlayerPrefs.Save();
	}
	
	public void StartTutorial()
	{
		// Forcing the arrow's alpha to 1 before fading to 0 makes the fade start from a known
		// value whatever state it was in.
		TutorialArrowAC._curAlpha = 1;
		TutorialArrowAC.TargetAlpha = 0;
		TutorialArrowAC.ChangeForward();
		for(int i = 0; i < DisableAtTutorial.Length; i++)
		{
			DisableAtTutorial[i].DisableButtons();
		}
		HighScoreMove.MoveBackward();
		Leaderboard.MoveBackward();
		Achievements.MoveBackward();
		Settings.MoveBackward();
		// Toggles settings only when GameButtons' _settings flag is set, so the panel is shut
		// rather than opened.
		if (_gameButtons._settings)
		{
			_gameButtons.SettingsToggle();
		}
		ScoreAlphaChange.TargetAlpha = 0;
		ScoreAlphaChange.ChangeBackward();
		NoAds.MoveBackward();
		TapUI.TargetAlpha = 0;
		TapUI.ChangeBackward();
		VertRotater.Begin();
		Ball.gameObject.SetActive(false);
		CopyrightNotice.MoveForward();
		TextTut.SetActive(true);
		RecommendedPlaystyle.TargetAlpha = 0;
		RecommendedPlaystyle.ChangeForward();
		// Expects at least five TextTutAC entries; each text starts at alpha 0 and fades in, entry
		// 1 only to 0.1 and the others to 1.
		for(int i = 0; i < 5; i++)
		{
			Color textColor = TextTutAC[i].ToChange.color;
			textColor.a = 0;
			TextTutAC[i].ToChange.color = textColor;
			TextTutAC[i]._curAlpha = 0;
			if (i == 1)
			{
				TextTutAC[i].TargetAlpha = 0.1f;
			}
			else
			{
				TextTutAC[i].TargetAlpha = 1;
			}
			TextTutAC[i].ChangeForward();
		}
		HighScore.DisableButtons();
	}

	public void EndTutorial()
	{
		// Undoes StartTutorial by re-enabling the same DisableAtTutorial buttons, bringing back
		// the score, menu and ball, restarting the ball and hiding the tutorial text.
		for(int i = 0; i < DisableAtTutorial.Length; i++)
		{
			DisableAtTutorial[i].EnableButtons();
		}
		ScoreAlphaChange.TargetAlpha = 1;
		ScoreAlphaChange.ChangeForward();
		HighScoreMove.MoveForward();
		Leaderboard.MoveForward();
		Achievements.MoveForward();
		Settings.MoveForwardDelay(0.35f);
		if (NoAdsBought == 0)
		{
			NoAds.MoveForward();
		}
		TapUI.TargetAlpha = 0.1f;
		TapUI.ChangeForward();
		VertRotater.Begin();
		Ball.gameObject.SetActive(true);
		Ball.Reset();
		CopyrightNotice.MoveBackward();
		TextTut.SetActive(false);
		HighScore.EnableButtons(0.4f);
	}

	void StartGame3()
	{
		ScreenMask.SetActive(false);
	}

	public void Begin()
	{
		// A LastAdTime of 0 means it has not been set yet, so the ad timer counts from the first
		// round rather than from app launch.
		if (LastAdTime == 0)
		{
			LastAdTime = Time.time;
		}
		TutorialArrowAC._curAlpha = 1;
		TutorialArrowAC.TargetAlpha = 0;
		TutorialArrowAC.ChangeForward();
		HighScore.DisableButtons();
		HighScore.sGameStarted();
		lastGameTime = Time.time;
		RecommendedPlaystyle.TargetAlpha = 0;
		RecommendedPlaystyle.ChangeForward();
		// The menu is hidden only on a real round start: not while JustFlipped is still set
		// (Update clears it every frame) and not in the tutorial.
		if (!GameButtons.JustFlipped && !Tutorial)
		{
			for(int i = 0; i < DisableAtStart.Length; i++)
			{
				DisableAtStart[i].DisableButtons();
			}
			AddButtonCooldown(0.5f);
			Leaderboard.MoveBackward();
			Achievements.MoveBackwardDelay(0.1f);
			Help.MoveBackwardDelay(0.2f);
			// An open settings panel is toggled shut and Settings slides back after 0.3 s;
			// otherwise it slides back at once.
			if (_gameButtons._settings)
			{
				Settings.MoveBackwardDelay(0.3f);
				_gameButtons.SettingsToggle();
			}
			else
			{
				Settings.MoveBackward();
			}
			NoAds.MoveBackward();
			ScoreText.text = "O";
			HighScoreMove.MoveBackward();
			HighScoreAlphaChange.ChangeBackward();
			NoAdsRotater.Reset();
			if (this.MusicButton.IsMusicOn)
			{
				CrossFade.Turn2On();
			}
		}
	}

	void UpdateScore(int pScore)
	{
		string stringScore = pScore.ToString();
		stringScore = stringScore.Replace('0', 'O');
		ScoreText.text = stringScore;
	}
	
	string OString(string pString)
	{
		// Replaces every digit 0 with the letter O, e.g. 105 becomes "1O5".
		return pString.Replace('0', 'O');
	}

	int curSS;
	float lastSS;

	void GameCircleSubmitScoreSucceeded(string pLeaderBoardID)
	{
	}

	void GameCircleSubmitScoreFailed(string pLeaderBoardID, string pError)
	{
	}

	public void ShowAd()
	{
		AdManager.ShowVideoAd();
	}

	/// <summary>
	/// Ends a round: counts toward ads only without NoAds, re-enables the DisableAtStart buttons,
	/// switches music back with Turn1On, restarts the ball, saves and reports through ScoreReset,
	/// and resets the level to 0.
	/// </summary>
	public void Reset()
	{
		HighScore.EnableButtons(0.35f);
		bool showAdThisTime = false;
		if (NoAdsBought == 0)
		{
			AdCounter++;
		}
		for(int i = 0; i < DisableAtStart.Length; i++)
		{
			DisableAtStart[i].EnableButtons();
		}
		if (this.MusicButton.IsMusicOn)
		{
			CrossFade.Turn1On();
		}
		AddButtonCooldown(0.5f);
		if (showAdThisTime)
		{
			Ball.SlowReset();
		}
		else
		{
			Ball.Reset();
		}
		
		ScoreReset();
		
		VertBar.LoadLevel(0);
		CurrentLevel = 0;
		
		Leaderboard.MoveForwardDelay(0.2f);
		Achievements.MoveForwardDelay(0.1f);
		Help.MoveForward();
		
		Settings.MoveForwardDelay(0.1f);
		HighScoreMove.MoveForward();
		HighScoreAlphaChange.ChangeForward();
		if (NoAdsBought == 0)
		{
			NoAds.MoveForward();
		}
		// The rating popup takes priority over an ad. It appears after 25 rounds and 900 s (15
		// minutes) of play without a rating; otherwise an ad is shown once AdTimeDelta seconds
		// have passed since LastAdTime, e.g. an ad at 30 s with a 100 s delta allows the next at
		// 130 s.
		if (RoundsPlayed >= 25 && AllGameTime >= 900 && RatedGame == 0)
		{
			NewtPopup.Bool("Having fun?\nPlease rate\n<size=130>SKILL SHOT</size>", RateSuccess, RateFail);
		}
		else if (Time.time >= LastAdTime + AdTimeDelta && NoAdsBought == 0)
		{
			showAdThisTime = true;
			ShowAd();
			LastAdTime = Time.time;
			AdCounter = 0;
		}
	}
	
	public void AddScore(int pScore)
	{
		Score+=pScore;
		ScoreText.text = OString(Score.ToString());
		// Equality test, so the level advances only when the score lands exactly on
		// LevelThresholds[CurrentLevel]; CurrentLevel must stay inside that array.
		if (LevelThresholds[CurrentLevel] == Score)
		{
			VertBar.LevelUp();
			CurrentLevel++;
		}
	}
	
	public void ScoreReset()
	{
		// RoundsPlayed is incremented before the score is queued, so Average100Stat counts this
		// round right away.
		RoundsPlayed++;
		PlayerPrefs.SetInt("RoundsPlayed", RoundsPlayed);
		PlayerPrefs.SetFloat("GameTime", AllGameTime);
		PlayerPrefs.SetInt("TimesBounced", TimesBounced);
		PlayerPrefs.Save();
		// Dequeuing before enqueuing keeps the queue at 100 entries, which Average100Stat's
		// indexing down from 99 needs.
		Average100Stack.Dequeue();
		Average100Stack.Enqueue(Score);
		PlayerPrefsX.SetIntArray("Average100", Average100Stack.ToArray());
		SocialManager.ReportScore("HighScore", Score);
		
		// AllGameTime is in seconds: 900, 3600 and 7200 are 15, 60 and 120 minutes, matching the
		// achievement IDs.
		if (AllGameTime >= 900)
		{
			SocialManager.ReportAchievement("15");
		}
		
		if (AllGameTime >= 3600)
		{
			SocialManager.ReportAchievement("60");
		}
		
		if (AllGameTime >= 7200)
		{
			SocialManager.ReportAchievement("120");
		}
		
		LastScore = Score;
		
		// Each threshold is checked on its own, so a score of 60 reports 10, 25 and 50 Points in
		// the same call.
		if (Score >= 10)
		{
			SocialManager.ReportAchievement("10 Points");
		}
		
		if (Score >= 25)
		{
			SocialManager.ReportAchievement("25 Points");
		}
		if (Score >= 50)
		{
			SocialManager.ReportAchievement("50 Points");
		}
		if (Score >= 100)
		{
			SocialManager.ReportAchievement("100 Points");
		}
		if (Score >= 200)
		{
			SocialManager.ReportAchievement("200 Points");
		}
		
		// Both the stored maximum and the current run are checked, so a run still going at round
		// end counts.
		if (Ball.MaxWallHits >= 3 || Ball.WallHitsInSuccession >= 3)
		{
			SocialManager.ReportAchievement("The floor is lava!");
		}
		
		if (Ball.MaxWallHits >= 5 || Ball.WallHitsInSuccession >= 5)
		{
			SocialManager.ReportAchievement("The floor is lava! Redux");
		}
		
		if (Ball.MaxKickups >= 2 || Ball.CurrentKickups >= 2)
		{
			SocialManager.ReportAchievement("Jack of jugglers");
		}
		
		if (Ball.MaxKickups >= 5 || Ball.CurrentKickups >= 5)
		{
			SocialManager.ReportAchievement("Queen of jugglers");
		}
		
		if (Ball.MaxKickups >= 20|| Ball.CurrentKickups >= 20)
		{
			SocialManager.ReportAchievement("King of jugglers");
		}
		
		if (Score > HighScore.Current)
		{
			HighScore.SetHighScore(Score);
			PlayerPrefs.SetInt("Score",HighScore.Current);
			PlayerPrefs.Save();
		}
		
		HighScore.UpdateText();
		// LastScore is copied before Score is cleared so the LAST SCORE text can show it; the ball
		// counters are zeroed only after the achievement checks have read them.
		Score = 0;
		ScoreText.text = "LAST SCORE " + OString(LastScore.ToString());
		Ball.MaxWallHits = 0;
		Ball.WallHitsInSuccession = 0;
		Ball.MaxKickups = 0;
		Ball.CurrentKickups = 0;
	}

	
	public void AddButtonCooldown(float pCooldown)
	{
		// Stores an absolute time, now plus pCooldown, in every container's Cooldown.
		float cooldown = Time.time + pCooldown;
		for (int i = 0; i < ButtonContainers.Length; i++)
		{
			ButtonContainers[i].Cooldown = cooldown;
		}
	}
	
	public void BoughtNoAds()
	{
		// With NoAds at 1, Reset no longer counts or shows ads, and StartGame2, EndTutorial and
		// Reset no longer bring in the NoAds button.
		NoAdsBought = 1;
		PlayerPrefs.SetInt("NoAds", 1);
		PlayerPrefs.Save();
		NoAdsRotater.Reset();
		NoAds.MoveBackward();
	}

	void Start () {
		// Instance is assigned only here, so it does not point at this object until this Start has
		// run.
		Instance = this;
		Application.targetFrameRate = 60;
		_gameButtons = GetComponent<GameButtons>();
		if (PlayerPrefs.HasKey("Score"))
		{
			HighScore.SetHighScore(PlayerPrefs.GetInt("Score"));
		}
		else
		{
			HighScore.SetHighScore(0);
		}
		
		if (PlayerPrefs.HasKey("GameTime"))
		{
			AllGameTime = PlayerPrefs.GetFloat("GameTime");
		}
		else
		{
			HighScore.SetHighScore(0);
		}
		
		if (PlayerPrefs.HasKey("RoundsPlayed"))
		{
			RoundsPlayed = PlayerPrefs.GetInt("RoundsPlayed");
		}
		else
		{
			RoundsPlayed = 0;
		}
		
		if (PlayerPrefs.HasKey("TimesBounced"))
		{
			TimesBounced = PlayerPrefs.GetInt("TimesBounced");
		}
		else
		{
			TimesBounced = 0;
		}
		
		// Exactly 100 entries are read from the returned array to seed Average100Stack.
		Average100 = PlayerPrefsX.GetIntArray("Average100", 0, 100);
		for(int i = 0; i < 100; i++)
		{
			Average100Stack.Enqueue(Average100[i]);
		}
		
		if (PlayerPrefs.HasKey("NoAds"))
		{
			NoAdsBought = PlayerPrefs.GetInt("NoAds");
		}
		else
		{
			NoAdsBought = 0;
		}
		
		if (PlayerPrefs.HasKey("RatedGame"))
		{
			RatedGame = PlayerPrefs.GetInt("RatedGame");
		}
		else
		{
			RatedGame = 0;
		}
		
		if (PlayerPrefs.HasKey("NoMusic"))
		{
			NoMusic = PlayerPrefs.GetInt("NoMusic");
		}
		else
		{
			NoMusic = 0;
		}
		
		if (PlayerPrefs.HasKey("NoSound"))
		{
			NoSound = PlayerPrefs.GetInt("NoSound");
		}
		else
		{
			NoSound = 0;
		}
		
		if (PlayerPrefs.HasKey("GameFlipped"))
		{
			GameFlipped = PlayerPrefs.GetInt("GameFlipped");
		}
		else
		{
			GameFlipped = 0;
		}
		
		// A saved NoMusic of 1 toggles the music button once; otherwise StartAudioSource plays at
		// volume 0.4. NoSound works the same way through the sound button.
		if (NoMusic == 1)
		{
			this.MusicButton.ToggleMusic();
		}
		else
		{
			StartAudioSource.volume = 0.4f;
		}
		if (NoSound == 1)
		{
			this.SoundButton.ToggleSound();
		}
	}

	public void FlipUI()
	{
		// Each element is mirrored by negating localScale.x, which undoes itself, so two calls
		// restore the original layout.
		Flipped = !Flipped;
		
		Vector3 tempScale;
		
		//Score
		tempScale = ScoreText.transform.localScale;
		tempScale.x *= -1;
		ScoreText.transform.localScale = tempScale;
		
		//HighScore
		tempScale = HighScoreText.transform.localScale;
		tempScale.x *= -1;
		HighScoreText.transform.localScale = tempScale;

		//swap
		tempScale = Swap.transform.GetChild(0).transform.localScale;
		tempScale.x *= -1;
		Swap.transform.GetChild(0).transform.localScale = tempScale;

		//sound
		tempScale = Sound.transform.GetChild(0).transform.localScale;
		tempScale.x *= -1;
		Sound.transform.GetChild(0).transform.localScale = tempScale;

		//leaderboard
		tempScale = Leaderboard.transform.GetChild(0).transform.localScale;
		tempScale.x *= -1;
		Leaderboard.transform.GetChild(0).transform.localScale = tempScale;

		//noads
		tempScale = NoAdsButton.transform.localScale;
		tempScale.x *= -1;
		NoAdsButton.transform.localScale = tempScale;

		//restore
		tempScale = RestorePurchaseButton.transform.localScale;
		tempScale.x *= -1;
		RestorePurchaseButton.transform.localScale = tempScale;

		//remove
		tempScale = RemoveAdsButton.transform.localScale;
		tempScale.x *= -1;
		RemoveAdsButton.transform.localScale = tempScale;

		//Achievements
		tempScale = Achievements.transform.GetChild(0).transform.localScale;
		tempScale.x *= -1;
		Achievements.transform.GetChild(0).transform.localScale = tempScale;
		
		//Help
		tempScale = Help.transform.GetChild(0).transform.localScale;
		tempScale.x *= -1;
		Help.transform.GetChild(0).transform.localScale = tempScale;

		//Copyright Notice
		tempScale = CopyrightNotice.GetComponent<Text>().transform.localScale;
		tempScale.x *= -1;
		CopyrightNotice.GetComponent<Text>().transform.localScale = tempScale;

		//Hand
		tempScale = Hand1.transform.localScale;
		tempScale.x *= -1;
		Hand1.transform.localScale = tempScale;

		tempScale = Hand2.transform.localScale;
		tempScale.x *= -1;
		Hand2.transform.localScale = tempScale;

		tempScale = Hand3.transform.localScale;
		tempScale.x *= -1;
		Hand3.transform.localScale = tempScale;

		//check
		tempScale = Check1.transform.localScale;
		tempScale.x *= -1;
		Check1.transform.localScale = tempScale;

		tempScale = Check2.transform.localScale;
		tempScale.x *= -1;
		Check2.transform.localScale = tempScale;

		//music2
		tempScale = Music.transform.GetChild(0).transform.localScale;
		tempScale.x *= -1;
		Music.transform.GetChild(0).transform.localScale = tempScale;

		//tutorial arrow
		tempScale = TutorialArrowMove.transform.localScale;
		tempScale.x *= -1;
		TutorialArrowMove.transform.localScale = tempScale;
		
		//rate popup
		tempScale = RatePopup.transform.localScale;
		tempScale.x *= -1;
		RatePopup.transform.localScale = tempScale;
		
		//play with phone left or right
		tempScale = RecommendedPlaystyle.transform.localScale;
		tempScale.x *= -1;
		RecommendedPlaystyle.transform.localScale = tempScale;
		
		//Removed
		tempScale = PurchaseText.transform.localScale;
		tempScale.x *= -1;
		PurchaseText.transform.localScale = tempScale;

		// ScoreText's alignment, not Flipped, picks the direction. LowerRight means the unflipped
		// layout, so this branch switches to the flipped one, swaps the tutorial frames to the
		// opposite ±640 x positions and saves GameFlipped = 1.
		if (ScoreText.alignment == TextAnchor.LowerRight)
		{
			ScoreText.alignment = TextAnchor.LowerLeft;
			HighScoreText.alignment = TextAnchor.LowerLeft;
			TutorialArrowMove.GetComponent<Text>().alignment = TextAnchor.LowerRight;
			TutorialArrowMove.GetComponent<Text>().text = "Tutorial <size=130>→</size>";
			PurchaseText.GetComponent<Text>().alignment = TextAnchor.UpperLeft;
			
			TutFrame1.transform.position = new Vector3(640,-161,0);
			TutFrame3.transform.position = new Vector3(-640,-161,0);
			TutFrame1Pixel.transform.position = new Vector3(640,7,0);
			TutFrame3Pixel.transform.position = new Vector3(-640,7,0);
			TutFrame1.GetComponent<Moving>().ResetStart();
			TutFrame3.GetComponent<Moving>().ResetStart();
			// Needs at least five TextTutElements; both branches negate scale and x position
			// alike, so each element mirrors about x = 0.
			for(int i = 0; i < 5; i++)
			{
				tempScale = TextTutElements[i].transform.localScale;
				tempScale.x *= -1;
				TextTutElements[i].transform.localScale = tempScale;
				Vector3 tempPos = TextTutElements[i].transform.position;
				tempPos.x *= -1;
				TextTutElements[i].transform.position = tempPos;
			}
			
			PlayerPrefs.SetInt("GameFlipped", 1);
			PlayerPrefs.Save();
		}
		else
		{
			ScoreText.alignment = TextAnchor.LowerRight;
			HighScoreText.alignment = TextAnchor.LowerRight;
			TutorialArrowMove.GetComponent<Text>().alignment = TextAnchor.LowerLeft;
			TutorialArrowMove.GetComponent<Text>().text = "<size=130>←</size> Tutorial";
			PurchaseText.GetComponent<Text>().alignment = TextAnchor.UpperRight;
			
			TutFrame1.transform.position = new Vector3(-640,-161,0);
			TutFrame3.transform.position = new Vector3(640,-161,0);
			TutFrame1Pixel.transform.position = new Vector3(-640,7,0);
			TutFrame3Pixel.transform.position = new Vector3(640,7,0);
			TutFrame1.GetComponent<Moving>().ResetStart();
			TutFrame3.GetComponent<Moving>().ResetStart();

			//textTut
			for(int i = 0; i < 5; i++)
			{
				tempScale = TextTutElements[i].transform.localScale;
				tempScale.x *= -1;
				TextTutElements[i].transform.localScale = tempScale;
				Vector3 tempPos = TextTutElements[i].transform.position;
				tempPos.x *= -1;
				TextTutElements[i].transform.position = tempPos;
			}
			
			PlayerPrefs.SetInt("GameFlipped", 0);
			PlayerPrefs.Save();
		}
	}
	
	void Update () {
		// In Unity the Android back button arrives as KeyCode.Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		// Clearing it every frame means Begin sees JustFlipped only if it runs after the flip and
		// before this line clears it.
		GameButtons.JustFlipped = false;
		
		// Time.deltaTime accumulates all running time, menus included; ScoreReset saves it, and it
		// drives the rating popup and the time achievements.
		AllGameTime += Time.deltaTime;
		
		// Until a saved Score key exists, the high score is rechecked and its text refreshed every
		// frame; once found, the check stops.
		if (!CheckedHighScore)
		{
			if (PlayerPrefs.HasKey("Score"))
			{
				CheckedHighScore = true;
				HighScore.SetHighScore(PlayerPrefs.GetInt("Score"));
			}
			HighScore.UpdateText();
		}
	}
}
