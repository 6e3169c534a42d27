/*
 * Drives a list of AutoEvents. Activating it, or calling Begin, activates each event's AutoObject
 * with its delay, and with Repeat set, Update restarts the whole list every RepeatDelay seconds.
 * On reset it returns its own transform to the local position, rotation and scale captured in
 * Awake, and resets its children.
 */
using UnityEngine;
using System;

public class AutoMaster : AutoObject
{
    public bool Repeat;
    public float RepeatDelay;
    private bool _delaying;
    private float _curDelay;
    
    public AutoEvent[] Events;

    public Vector3 _startPosition;
    public Quaternion _startRotation;
    public Vector3 _startScale;
    private float _lastReset;


    void Awake()
    {
        _startPosition = transform.localPosition;
        _startRotation = transform.localRotation;
        _startScale = transform.localScale;
    }

    protected override void Update()
    {
        base.Update();
        if (_delaying && Time.time >= _curDelay)
        {
            _delaying = false;
            StartActions();
        }
    }

    protected override void OnReset()
    {
        _delaying = false;
        transform.localPosition = _startPosition;
        transform.localRotation = _startRotation;
        transform.localScale = _startScale;
        // Child resets run at most once per Time.time value, so a reset reached again in the same
        // frame stops here; children reset in reverse list order.
        if (Time.time > _lastReset)
        {
            _lastReset = Time.time;
            for (int i = Events.Length - 1; i >= 0; i--)
            {
                Events[i].Action.Reset();
            }
        }
    }

    private void StartActions()
    {
        for (int i = 0; i < Events.Length; i++)
        {
            Events[i].Action.Activate(Events[i].Delay);
        }

        if (Repeat)
        {
            _curDelay = Time.time + RepeatDelay;
            _delaying = true;
        }
    }

    protected override void OnActivate()
    {
        Begin();
    }

    public void Begin()
    {
        StartActions();
    }
}
