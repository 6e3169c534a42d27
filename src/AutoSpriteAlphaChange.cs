/*
 * Fades a SpriteRenderer's alpha between the value read in Start and TargetAlpha, one direction
 * per activation. Forward flips on each OnActivate, so the first activation fades to TargetAlpha
 * and the next fades back to the starting alpha. Update steps the alpha and snaps to the end value
 * once the end time passes.
 */
using UnityEngine;

public class AutoSpriteAlphaChange : AutoAction {
    public float TargetAlpha;
    public float Speed;
    public bool Changing;
    public bool Forward;

    public float _curAlpha;
    public float _startAlpha;
    public float _deltaAlpha;
    public float _endTime;
    public float _deltaEnd;

    private SpriteRenderer _spriteRenderer;

    protected override void OnReset()
    {
        // Restores the alpha captured by the last Start before the fields are cleared; Start then
        // reads the restored value. Before any Start there is nothing to restore.
        if (_spriteRenderer != null)
        {
            Color c = _spriteRenderer.color;
            c.a = _startAlpha;
            _spriteRenderer.color = c;
        }

        _curAlpha = 0f;
        _startAlpha = 0f;
        _deltaAlpha = 0f;
        _endTime = 0f;
        Changing = false;
        Forward = false;

        Start();
    }

    // Use this for initialization
    void Start () {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _startAlpha = _spriteRenderer.color.a;
        _curAlpha = _startAlpha;
        float dt = Mathf.Abs(TargetAlpha - _startAlpha) / Speed;
        // The rate works out to plus or minus Speed; a start of 1 with TargetAlpha 0 at Speed 2
        // gives -2 per second over 0.5 seconds.
        _deltaAlpha = (TargetAlpha - _startAlpha) / dt;
    }

    protected override void OnActivate()
    {
        Changing = true;
        // Forward starts false and OnReset sets it false again, so the first activation after
        // either is a forward fade.
        Forward = !Forward;
        _deltaEnd = (TargetAlpha - _startAlpha) / Speed;
        _endTime = Time.time + Mathf.Abs(TargetAlpha - _startAlpha) / Speed;

        float dt = Mathf.Abs(TargetAlpha - _startAlpha) / Speed;
        _deltaAlpha = (TargetAlpha - _startAlpha) / dt;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        if (Changing)
        {
            if (Forward)
            {
                _curAlpha += _deltaAlpha * Time.deltaTime;
                if (Time.time >= _endTime)
                {
                    _curAlpha = TargetAlpha;
                    Changing = false;
                }
            } else
            {
                // Subtracting the same signed rate reverses the forward direction, so the backward
                // leg runs toward _startAlpha in the same time.
                _curAlpha -= _deltaAlpha * Time.deltaTime;
                if (Time.time >= _endTime)
                {
                    _curAlpha = _startAlpha;
                    Changing = false;
                }
            }
            Color c = _spriteRenderer.color;
            c.a = _curAlpha;
            _spriteRenderer.color = c;
        }
	}
}
