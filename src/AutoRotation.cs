/*
 * Rotates the object about z between its starting angle and that angle plus DeltaRotation, wrapped
 * into 0 to 360. The first activation works out which arc to take and how long it lasts, and each
 * activation restarts that timer. Update turns by _deltaRot degrees per second until the time is
 * up, snaps to the end angle, and flips _otherDir so the next activation runs the same arc back.
 * OnReset forces the arc to be worked out again.
 */
using UnityEngine;

public class AutoRotation : AutoAction {
    public bool ChangeRotation;
    public float DeltaRotation;
    public float RotationSpeed;
    public bool ShortWay;
    public bool RotatingClockwise;
    public bool StopAtTarget;

    private bool _startRotCW;
    public float _startRot;
    public float _maxRot;
    private bool _rotInit;
    public float _rotTime;
    private float _curTime;
    public float _deltaRot;
    public float _endTime;
    public bool _otherDir;

    void Awake()
    {
        _startRotCW = RotatingClockwise;
    }

    protected override void OnReset()
    {
        _rotInit = false;
        RotatingClockwise = _startRotCW;
        _otherDir = false;
    }

    protected override void OnActivate()
    {
        if (!_rotInit)
        {
            _rotInit = true;
            _startRot = transform.localRotation.eulerAngles.z;
            _maxRot = _startRot + DeltaRotation;
            // Only one wrap is applied: start 30 with DeltaRotation -90 gives -60, which becomes
            // 300.
            if (_maxRot < 0f)
            {
                _maxRot = 360 + _maxRot;
            }
            else
            {
                _maxRot = _maxRot % 360f;
            }
            // deltaRot is the forward arc and otherRot the backward one, adding up to 360; for
            // example 30 to 300 gives 270 forward and 90 back, and 300 to 30 gives 90 forward.
            float deltaRot = (_maxRot - _startRot + 360f) % 360f;
            float otherRot = 360 - deltaRot;
            var rotCalc = CalcShortestRotDirection(_startRot, _maxRot);
            // With ShortWay the shorter arc is used, otherwise the longer one; _deltaRot works out
            // to plus or minus RotationSpeed, and negative means a decreasing angle. From 30 to
            // 300 at RotationSpeed 45, the shortest way is back 90 degrees, so 2 seconds at -45.
            if (!rotCalc)
            {
                _rotTime = otherRot / RotationSpeed;
                _deltaRot = otherRot / _rotTime * -1f;
                if (!ShortWay)
                {
                    _rotTime = deltaRot / RotationSpeed;
                    _deltaRot = deltaRot / _rotTime;
                }
            }
            else
            {
                _rotTime = deltaRot / RotationSpeed;
                _deltaRot = deltaRot / _rotTime;
                if (!ShortWay)
                {
                    _rotTime = otherRot / RotationSpeed;
                    _deltaRot = otherRot / _rotTime * -1f;
                }
            }
            _endTime = Time.time + _rotTime;
        }

        // Every activation, not just the first, restarts the timer with the stored _rotTime.
        _endTime = Time.time + _rotTime;
    }

    float CalcShortestRot(float from, float to)
    {
        if (from < 0f)
        {
            from += 360;
        }
        if (to < 0f)
        {
            to += 360;
        }
        // Equal angles, counting 0 and 360 as the same, need no turn.
        if (from == to || (from == 0f && to == 360f) || (from == 360 && to == 0))
        {
            return 0f;
        }
        else
        {
            var deltaTo = 360f - from + to;
            var deltaFrom = from - to;

            if (from < to)
            {
                if (to > 0f)
                {
                    deltaTo = to - from;
                    deltaFrom = 360f - to + from;
                }
                else
                {
                    deltaTo = 360f - to + from;
                    deltaFrom = to - from;
                }
            }

            // Returns the forward arc as a positive value when it is no longer than the backward
            // arc, otherwise the backward arc negated. From 300 to 30 gives 90, from 30 to 300
            // gives -90, and a tie goes forward.
            return (deltaTo <= deltaFrom ? deltaTo : deltaFrom * -1f);
        }
    }

    bool CalcShortestRotDirection(float from, float to)
    {
        if (CalcShortestRot(from, to) >= 0f)
        {
            return true;
        }
        return false;
    }

    protected override void Update()
    {
        base.Update();
        if (_active)
        {
            Quaternion newRotation = transform.localRotation;
            curAngle = newRotation.eulerAngles.z;
            if (_otherDir)
            {
                curAngle -= _deltaRot * Time.deltaTime;
            }
            else
            {
                curAngle += _deltaRot * Time.deltaTime;
            }
            // _active is cleared directly, so OnDeactivate is not called; the return trip
            // subtracts _deltaRot for the same _rotTime and snaps to _startRot.
            if (Time.time >= _endTime)
            {
                if (_otherDir)
                {
                    curAngle = _startRot;
                }
                else
                {
                    curAngle = _maxRot;
                }
                _active = false;
                _otherDir = !_otherDir;
            }
            // Euler(0, 0, angle) writes x and y rotation as 0.
            newRotation = Quaternion.Euler(0f, 0f, curAngle);
            transform.localRotation = newRotation;
        }
    }

    public float Test;
    public float curAngle;
}
