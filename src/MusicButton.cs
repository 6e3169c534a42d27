/*
 * Toggles background music from a UI button. It flips IsMusicOn, swaps the button sprite, and
 * starts the fade-out or fade-in component. It then stores the new state in PlayerPrefs under
 * NoMusic, where 1 means off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour
{
    public AudioSource BGMSource1;
    public AudioSource BGMSource2;
    public bool IsMusicOn = true;
    public Sprite MusicOnTex;
    public Sprite MusicOffTex;
    public AudioFadeIn FadeIn;
    public AudioFadeOut FadeOut;

    Image _image;

	// Use this for initialization
	void Start ()
    {
        _image = GetComponent<Image>();
	}

    public void ToggleMusic()
    {
        if (IsMusicOn)
        {
            IsMusicOn = false;
            _image.sprite = MusicOffTex;

            FadeOut.BeginFading();
        }
        else
        {
            IsMusicOn = true;
            _image.sprite = MusicOnTex;

            FadeIn.BeginFading();
        }

        if (IsMusicOn)
        {
            PlayerPrefs.SetInt("NoMusic", 0);
        }
        else
        {
            PlayerPrefs.SetInt("NoMusic", 1);
        }

        // Save writes the preference to storage right away rather than waiting for the application
        // to quit.
        PlayerPrefs.Save();
    }
}
