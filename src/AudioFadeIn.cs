/*
 * After BeginFading, raises one AudioSource's volume by Speed per second, clamping at Limit and
 * then stopping until BeginFading is called again.
 */
using UnityEngine;

public class AudioFadeIn : MonoBehaviour {
    public AudioSource Source;
    public float Speed;
    public float Limit;

    public bool _fadingIn;

	// Update is called once per frame
	void Update () {
        if (_fadingIn)
        {
            Source.volume += Speed * Time.deltaTime;
            if (Source.volume >= Limit)
            {
                Source.volume = Limit;
                _fadingIn = false;
            }
        }
	}

    public void BeginFading()
    {
        _fadingIn = true;
    }
}
