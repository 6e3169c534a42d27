/*
 * Cross-fades two groups of AudioSources. Turn1On, Turn2On or a delayed Toggle sets the direction,
 * and Update then raises one group toward its maximum while lowering the other. It stops once the
 * first source of the rising group reaches its maximum. Each group's volume changes by Speed times
 * its own maximum per second, so a full fade lasts 1/Speed seconds whatever the maxima are; Speed
 * 0.5 gives two seconds.
 */
using UnityEngine;

public class AudioCrossFade : MonoBehaviour
{
    public AudioSource[] Source1;
    public AudioSource[] Source2;
    public float Source1Max;
    public float Source2Max;
    public float Speed;
    public float Delay;

    public bool _crossFading;
    public bool _source2On;

    // Update is called once per frame
    void Update()
    {
        if (_crossFading)
        {
            if (_source2On)
            {
                foreach (var item in Source1)
                {
                    item.volume -= Speed * Source1Max * Time.deltaTime;
                }
                foreach (var item in Source2)
                {
                    item.volume += Speed * Source2Max * Time.deltaTime;
                }
                // Only element 0 of the rising group is checked, so each array needs at least one
                // source; at the end both groups are snapped to exact values.
                if (Source2[0].volume >= Source2Max)
                {
                    foreach (var item in Source1)
                    {
                        item.volume = 0;
                    }
                    foreach (var item in Source2)
                    {
                        item.volume = Source2Max;
                    }
                    _crossFading = false;
                }
            } else
            {
                foreach (var item in Source1)
                {
                    item.volume += Speed * Source1Max * Time.deltaTime;
                }
                foreach (var item in Source2)
                {
                    item.volume -= Speed * Source2Max * Time.deltaTime;
                }
                if (Source1[0].volume >= Source1Max)
                {
                    foreach (var item in Source1)
                    {
                        item.volume = Source1Max;
                    }
                    foreach (var item in Source2)
                    {
                        item.volume = 0;
                    }
                    _crossFading = false;
                }
            }
        }
    }

    public void Turn1On()
    {
        _crossFading = true;
        _source2On = false;
    }

    public void Turn2On()
    {
        _crossFading = true;
        _source2On = true;
    }

    public void ToggleFading()
    {
        // Invoke finds Toggle by its name string, so renaming Toggle stops the delayed switch.
        Invoke("Toggle", Delay);
    }

    private void Toggle()
    {
        _crossFading = true;
        _source2On = !_source2On;
    }
}
