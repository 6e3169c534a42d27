/*
 * Tints the background and several UI elements with one slowly cycling color. Each frame Update
 * advances the hue, spends any hue bonus queued by WallHit, adds a fading brightness boost, and
 * writes the result to the attached Image, the score text, each listed Graphic and Sprite, and, on
 * the intro screen, the tap-to-start prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChangeBackground : MonoBehaviour {

	public static ColorChangeBackground Instance;

	public SkillShot Game;

	public HSBColor StartColor;

	public float Speed;

	public HSBColor _currentColor;

	Image _image;

	public Text ScoreText;

	public Graphic[] Graphics;

	public SpriteRenderer[] Sprites;

	public Graphic TapToStart;
	public Graphic TutorialArrow;

	public float AddedBrightness;
	public float AddedHue;

	public float BrightSub;

	public float HueAdd;

	// Use this for initialization
	void Start () {
		Instance = this;
		_currentColor = StartColor;
		_image = GetComponent<Image>();
	}

	public void WallHit() {
		// Queues extra hue that Update spends at HueAdd per second, so a hit shifts the color
		// gradually rather than in one jump.
		AddedHue += 0.06f;
	}

	// Update is called once per frame
	void Update () {
		if(AddedBrightness > 0f) {
			AddedBrightness -= BrightSub * Time.deltaTime;
			if(AddedBrightness < 0f) {
				AddedBrightness = 0f;
			}
		}

		_currentColor.h += Speed * Time.deltaTime;
		_currentColor.h %= 1f;

		if(AddedHue > 0f) {
			_currentColor = new HSBColor(_currentColor.h + HueAdd * Time.deltaTime,
				_currentColor.s,
				_currentColor.b,
				_currentColor.a);

			AddedHue -= HueAdd * Time.deltaTime;
			_currentColor.h %= 1f;
		}

		HSBColor newColor = _currentColor;
		newColor.b += AddedBrightness;
		
		Color c = newColor.ToColor();

		_image.color = c;

		// Each target keeps its own alpha; only the RGB is shared.
		c.a = ScoreText.color.a;
		ScoreText.color = c;
		for(int i = 0; i < Graphics.Length; i++) {
			c.a = Graphics[i].color.a;
			Graphics[i].color = c;
		}
		for(int i = 0; i < Sprites.Length; i++) {
			c.a = Sprites[i].color.a;
			Sprites[i].color = c;
		}

		if(SkillShot.IntroScreen == true) {
			TapToStart.color = c;
		}
	}
}
