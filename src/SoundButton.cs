/*
 * Toggles sound effects from a UI button. It sets both sound sources' volume to 0 or 1 at once
 * with no fade, swaps the sprite, and stores the state in PlayerPrefs under NoSound, where 1 means
 * off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    public AudioSource SoundSource1;
    public AudioSource SoundSource2;
    /// <summary>
    /// Despite its name, this flag tracks whether sound effects are on.
    /// </summary>
    public bool IsMusicOn = true;
    public Sprite MusicOnTex;
    public Sprite MusicOffTex;

    Image _image;

    // Use this for initialization
    void Start()
    {
        _image = GetComponent<Image>();
    }

    public void ToggleSound()
    {
        if (IsMusicOn)
        {
            IsMusicOn = false;
            _image.sprite = MusicOffTex;

            SoundSource1.volume = 0f;
            SoundSource2.volume = 0f;
        }
        else
        {
            IsMusicOn = true;
            _image.sprite = MusicOnTex;

            SoundSource1.volume = 1f;
            SoundSource2.volume = 1f;
        }

        if (IsMusicOn)
        {
            PlayerPrefs.SetInt("NoSound", 0);
        }
        else
        {
            PlayerPrefs.SetInt("NoSound", 1);
        }

        PlayerPrefs.Save();
    }
}
