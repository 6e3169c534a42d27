/*
 * Grows or shrinks the height of this object's RectTransform between a start height and a target
 * height at Speed units per second. Callers pick a direction with the Move methods, optionally
 * with a delay counted from the call. Update first waits out any delay, then steps sizeDelta.y
 * each frame until it is within one frame's step of the goal, snaps to it and stops. Only the y
 * component of sizeDelta changes; x keeps whatever it had.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHider : MonoBehaviour
{
    //Positions etc
    public float TargetWidth;
    public float TargetHeight;
    /// <summary>
    /// -1 means unset: Start replaces it with the rect's current size, so leaving it at -1 uses the
    /// size the object has when it starts.
    /// </summary>
    public float StartWidth = -1f;
    public float StartHeight = -1f;
    public float Speed;

    //Transform
    RectTransform _rTransform;

    //Functionality
    bool _forward = true;
    bool _started = false;
    float _delayStart;
    float _delay;
    bool _delayWait = false;

    //Call to start moving
    public void MoveForward()
    {
        _started = true;
        _forward = true;
    }

    //Call to start moving the other direction
    public void MoveBackward()
    {
        _started = true;
        _forward = false;
    }

    //Call to start moving with a delay
    public void MoveForwardDelay(float pDelay)
    {
        // _started is set now, but Update does not resize until the delay has passed; e.g. called
        // at time 3 with pDelay 0.5, resizing begins on the first frame at or after 3.5.
        _delayWait = true;
        _delay = pDelay;
        _delayStart = Time.time;

        _started = true;
        _forward = true;
    }

    //Call to start moving the other direction with a delay
    public void MoveBackwardDelay(float pDelay)
    {
        _delayWait = true;
        _delay = pDelay;
        _delayStart = Time.time;

        _started = true;
        _forward = false;
    }

    void Start()
    {
        _rTransform = GetComponent<RectTransform>();

        if (StartWidth == -1f)
            StartWidth = _rTransform.rect.width;

        if (StartHeight == -1f)
            StartHeight = _rTransform.rect.height;
    }

    void Update()
    {
        //If the delay has passed, move
        if (_delayWait)
        {
            if (Time.time >= _delayStart + _delay)
                _delayWait = false;
        }
        else if (_started)
        {
            if (_forward)
            {
                Vector2 newSize;

                // Snap once the remaining distance is less than one frame's step, so the height
                // never overshoots; e.g. Speed 200 at 0.02 s per frame gives a step of 4, so a gap
                // of 3 snaps to TargetHeight. Height only ever increases here, so this branch ends
                // only when TargetHeight is above the current height or within one step of it.
                if (Mathf.Abs(TargetHeight - _rTransform.sizeDelta.y) < (Speed * Time.deltaTime))
                {
                    newSize = _rTransform.sizeDelta;
                    newSize.y = TargetHeight;
                    EndMove();
                }
                else
                {
                    newSize = _rTransform.sizeDelta;
                    newSize.y += (Speed * Time.deltaTime);
                }

                _rTransform.sizeDelta = newSize;
            }
            else
            {
                Vector2 newSize;

                // Mirror of the forward branch: shrinks toward StartHeight and snaps when within
                // one step.
                if (Mathf.Abs(StartHeight - _rTransform.sizeDelta.y) < (Speed * Time.deltaTime))
                {
                    newSize = _rTransform.sizeDelta;
                    newSize.y = StartHeight;
                    EndMove();
                }
                else
                {
                    newSize = _rTransform.sizeDelta;
                    newSize.y -= (Speed * Time.deltaTime);
                }

                _rTransform.sizeDelta = newSize;
            }
        }
    }

    public void BeginMove()
    {
        _started = true;
    }

    public void EndMove()
    {
        _started = false;
    }
}
