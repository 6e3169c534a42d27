/*
 * After BeginFading, lowers one AudioSource's volume by Speed per second until it reaches zero.
 */
using UnityEngine;

public class AudioFadeOut : MonoBehaviour {
    public AudioSource Source;
    public float Speed;

    public bool _fadingOut;

    // Update is called once per frame
    void Update()
    {
        if (_fadingOut)
        {
            Source.volume -= Speed * Time.deltaTime;
            // The exact test works because AudioSource clamps volume at 0.
            if (Source.volume == 0)
            {
                Source.volume = 0;
                _fadingOut = false;
            }
        }
    }

    public void BeginFading()
    {
        _fadingOut = true;
    }
}
