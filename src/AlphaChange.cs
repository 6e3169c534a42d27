/*
 * Fades a UI Graphic's alpha toward TargetAlpha at Speed alpha units per second once ChangeForward
 * or ChangeBackward starts it. Update steps a cached alpha each frame and writes it back into the
 * Graphic's color until the end time passes. Both entry points aim at TargetAlpha and differ only
 * in the Forward flag they set.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaChange : MonoBehaviour
{
    public Graphic ToChange;
    public float TargetAlpha;
    public float Speed;
    public bool Changing;
    public bool Forward;

    public float _curAlpha;
    public float _startAlpha;
    public float _deltaAlpha;
    public float _endTime;
    public float _deltaEnd;

    // Use this for initialization
    void Start()
    {
        _startAlpha = ToChange.color.a;
        _curAlpha = _startAlpha;
        // The rate is the signed gap divided by its own travel time, so it works out to plus or
        // minus Speed. For example, alpha 0 to target 1 at Speed 2 takes 0.5 seconds at 2 per
        // second.
        float dt = Mathf.Abs(TargetAlpha - _startAlpha) / Speed;
        _deltaAlpha = (TargetAlpha - _startAlpha) / dt;
    }

    public void ChangeForward()
    {
        _startAlpha = ToChange.color.a;
        Changing = true;
        Forward = true;
        _deltaEnd = (TargetAlpha - ToChange.color.a) / Speed;
        _endTime = Time.time + Mathf.Abs(TargetAlpha - ToChange.color.a) / Speed;

        float dt = Mathf.Abs(TargetAlpha - ToChange.color.a) / Speed;
        _deltaAlpha = (TargetAlpha - ToChange.color.a) / dt;
    }

    public void ChangeBackward()
    {
        _startAlpha = ToChange.color.a;
        Changing = true;
        Forward = false;
        _deltaEnd = (TargetAlpha - ToChange.color.a) / Speed;
        _endTime = Time.time + Mathf.Abs(TargetAlpha - ToChange.color.a) / Speed;

        float dt = Mathf.Abs(TargetAlpha - ToChange.color.a) / Speed;
        _deltaAlpha = (TargetAlpha - ToChange.color.a) / dt;
    }

    // Update is called once per frame
    void Update()
    {
        if (Changing)
        {
            if (Forward)
            {
                _curAlpha += _deltaAlpha * Time.deltaTime;
                // At the end time the accumulated value is replaced by TargetAlpha, so frame-time
                // rounding leaves it neither short nor past.
                if (Time.time >= _endTime)
                {
                    _curAlpha = TargetAlpha;
                    Changing = false;
                }
            } else
            {
                _curAlpha += _deltaAlpha * Time.deltaTime;
                if (Time.time >= _endTime)
                {
                    _curAlpha = TargetAlpha;
                    Changing = false;
                }
            }
            Color c = ToChange.color;
            c.a = _curAlpha;
            ToChange.color = c;
        }
    }
}
