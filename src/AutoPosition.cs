/*
 * Moves the object along DeltaPosition at MoveSpeed while active, timing each leg as distance over
 * speed rather than checking position. At the end of a leg it snaps to the far point. BackAndForth
 * flips direction and keeps going; WaitAtEnd flips and deactivates, so the next activation
 * returns; otherwise it deactivates and the next activation restarts from the start.
 */
using UnityEngine;

public class AutoPosition : AutoAction {
    public Vector2 DeltaPosition;
    public float MoveSpeed;
    public bool BackAndForth;
    public bool WaitAtEnd;

    public bool _backwards;
    public float _timeNeeded;
    public float _curTime;

    private bool _posInit;
    public Vector2 _startPos;
    public Vector2 _endPos;
    private float step;
    private Vector2 curPos;

    void Start()
    {
        // DeltaPosition (300, 400) at MoveSpeed 100 is 500 units, so each leg takes 5 seconds.
        _timeNeeded = DeltaPosition.magnitude / MoveSpeed;
        _curTime = _timeNeeded;
    }

    protected override void OnReset()
    {
        _posInit = false;
        _backwards = false;
        _timeNeeded = 0f;
        _curTime = 0f;
        Start();
    }

    protected override void Update()
    {
        base.Update();
        if (_active)
        {
            step = Time.deltaTime;
            if (_backwards)
            {
                step *= -1;
            }

            _curTime -= Time.deltaTime;
            if (_curTime <= 0)
            {
                _curTime = _timeNeeded;

                if (_backwards)
                {
                    transform.localPosition = _startPos;
                } else
                {
                    transform.localPosition = _endPos;
                }
                if (BackAndForth)
                {
                    _backwards = !_backwards;
                }
                else if (WaitAtEnd)
                {
                    _backwards = !_backwards;
                    Deactivate();
                }
                else
                {
                    Deactivate();
                }
            }
            else
            {
                curPos = transform.localPosition;
                // step carries the direction sign, so backward legs move along the negated
                // DeltaPosition.
                curPos += DeltaPosition.normalized * MoveSpeed * step;
                transform.localPosition = curPos;
            }
        }
    }

    protected override void OnActivate()
    {
        // The end points are taken from the position at first activation and kept until OnReset
        // clears the flag.
        if (!_posInit)
        {
            _posInit = true;
            _startPos = transform.localPosition;
            _endPos = _startPos + DeltaPosition;
        }

        if (!BackAndForth && !WaitAtEnd)
        {
            transform.localPosition = _startPos;
        }
    }
}
