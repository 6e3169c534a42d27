/*
 * Shows one stat line at a time in a UI Text and cycles through five entries (stored high score,
 * play time, rounds, average, bounces) each time ButtonClick runs. Start caches the components and
 * copies them into static fields, so the static helpers work only after Start has run on this
 * object. A click starts a slide-and-fade in Update, blocks the buttons for 0.65 s and calls
 * NewSpawn after 0.3 s to show the next stat. GameStarted raises Reset so that a pending NewSpawn
 * does nothing, and it returns the index to the high score entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour {

	public SkillShot Game;
	public Moving VerticalMoving;
	public AlphaChange AlphaChange;
	public Text HighScoreText;
	public NButtonContainer ButtonContainer;
	public bool Moving = false;
	public float Speed = 0f;
	public int CurrentIndex = 0;
	public bool Reset = false;
	public string[] HUES;

	private static HighScore sInstance;
	private static Moving sVerticalMoving;
	private static Text sHighScoreText;
	private static AlphaChange sAlphaChange;
	private static NButtonContainer sButtonContainer;
	public static int Current;

	void Start() {
		Game = GameObject.Find("Game").GetComponent<SkillShot>();
		HighScoreText = GetComponent<Text>();
		ButtonContainer = GetComponent<NButtonContainer>();
		Init(this, VerticalMoving, HighScoreText, this.AlphaChange, ButtonContainer);
	}

	void Update () {
		if(Moving) {
			// While sliding, alpha drops by 4 per second, so full opacity is gone after 0.25 s,
			// just before NewSpawn runs at 0.3 s.
			transform.Translate(new Vector3(-(Speed*Time.deltaTime), 0f, 0f));
			Color tempColor = HighScoreText.color;
			tempColor.a -= Time.deltaTime * 4f;
			HighScoreText.color = tempColor;
		}

		// Time and bounce counts change during play, so these two entries are rewritten every
		// frame while shown; the others are set once in NewSpawn.
		if(CurrentIndex == 4) {
			SetText("BOUNCED " + OString(Game.TimesBounced.ToString()));
		} else if(CurrentIndex == 1) {
			SetText("TIME " + OString(Mathf.Floor(Game.AllGameTime).ToString()));
		}
	}

	public void ButtonClick() {
		Moving = true;
		HighScore.DisableButtons();
		// This call clears Reset at once, so only a GameStarted that arrives before NewSpawn
		// cancels the swap.
		HighScore.EnableButtons(0.65f);
		Invoke("NewSpawn", 0.3f);
	}

	public void GameStarted() {
		if(Moving) {
			Moving = false;
			transform.position = new Vector3(-47f, -585f, 1f);
			VerticalMoving.Reset();
		}
		Invoke("FontSizeReset", 0.3f);
		CurrentIndex = 0;
		Reset = true;
	}

	void FontSizeReset() {
		HighScoreText.text = string.Empty;
		HighScoreText.fontSize = 180;
	}

	void NewSpawn() {
		if(!Reset) {
			FontSizeReset();
			Moving = false;
			transform.position = new Vector3(-47f, -585f, 1f);
			Color tempColor = HighScoreText.color;
			tempColor.a = 1f;
			HighScoreText.color = tempColor;

			string text = string.Empty;

			// The index wraps after 4: 4 becomes 5, then 0, which is the high score entry.
			CurrentIndex += 1;

			if(CurrentIndex == 5) {
				CurrentIndex = 0;
			}

			switch(CurrentIndex) {
			case 0:
				UpdateText();
				break;
			case 1:
				text = "TIME " + OString(Mathf.Floor(Game.AllGameTime).ToString());
				break;
			case 2:
				text = "ROUNDS " + OString(Mathf.Floor(Game.RoundsPlayed).ToString());
				break;
			case 3:
				// Rounds to two decimals, e.g. 3.14159 becomes 314.159, then 314, then 3.14.
				text = "AVERAGE " + OString((Mathf.Round(Game.Average100Stat * 100.0f)/100.0f).ToString());
				break;
			case 4:
				text = "BOUNCED " + OString(Game.TimesBounced.ToString());
				break;
			}

			if(text != string.Empty) {
				SetText(text);
			}
			VerticalMoving.MoveForward();
		}
	}

	public void LoadRandomHUE() {
		// HUES needs at least one entry; the int Random.Range excludes its upper bound, so every
		// index can be picked.
		HighScoreText.fontSize = 150;
		int random = Random.Range(0, HUES.Length);
		SetText(HUES[random]);
	}

	public static void sGameStarted() {
		sInstance.GameStarted();
	}

	public static void DisableButton(float pDelay) {
		sButtonContainer.DisableButtons(pDelay);
	}
	public static void EnableButtons(float pDelay) {
		sInstance.Reset = false;
		sButtonContainer.EnableButtons(pDelay);
	}

	public static void DisableButtons() {
		sButtonContainer.DisableButtons();
	}
	public static void EnableButtons() {
		sButtonContainer.EnableButtons();
	}

	private static void Init(HighScore pInstance, Moving pVerticalMoving, Text pHighScoreText, AlphaChange pAlphaChange, NButtonContainer pButtonContainer) {
		sInstance = pInstance;
		sVerticalMoving = pVerticalMoving;
		sHighScoreText = pHighScoreText;
		sAlphaChange = pAlphaChange;
		sButtonContainer = pButtonContainer;
	}

	public static void NextStat() {
		Debug.Log("NEXT STAT");
	}

	public static void SetHighScore(int pScore) {
		Current = pScore;
		sHighScoreText.text = "HIGHSCORE " + OString(Current.ToString());
	}

	public static void UpdateText() {
		sHighScoreText.text = "HIGHSCORE " + OString(Current.ToString());
	}

	public static void SetText(string pText) {
		sHighScoreText.text = pText;
	}

	/// <summary>
	/// Replaces each digit zero with the letter O, e.g. "105" becomes "1O5".
	/// </summary>
	public static string OString(string pString) {
		return pString.Replace('0', 'O');
	}
}
