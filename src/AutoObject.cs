/*
 * Base for the timed actions. Activate and Deactivate with a delay of 0 act at once, while a
 * positive delay stores the due time in a sorted OrderedBag. Update drains that bag in time order,
 * firing OnActivate or OnDeactivate once per due entry. Reset clears both queues and the active
 * flag before the subclass hook OnReset runs.
 */
using UnityEngine;
using Wintellect.PowerCollections;

public class AutoObject : MonoBehaviour
{
    [HideInInspector]
    public AutoObject Object;
    public bool _active;
    private bool _delayingActivate;
    private bool _delayingDeactivate;
    private float _activationTime;
    public OrderedBag<float> _delays = new OrderedBag<float>();
    public OrderedBag<float> _deactivateDelays = new OrderedBag<float>();

    public void Activate(float pDelay = 0f)
    {
        if (pDelay == 0f)
        {
            InternalActivate();
        }
        else
        {
            _delays.Add(Time.time + pDelay);
        }

    }

    public void Deactivate(float pDelay = 0f)
    {
        if (pDelay == 0f)
        {
            InternalDeactivate();
        } else
        {
            _deactivateDelays.Add(Time.time + pDelay);
        }

    }

    private void InternalActivate()
    {
        _active = true;
        OnActivate();
    }

    private void InternalDeactivate()
    {
        _active = false;
        OnDeactivate();
    }

    /// <summary>
    /// Subclasses that override Update must call base.Update, or delayed calls never fire.
    /// </summary>
    protected virtual void Update()
    {
        // The loop fires every entry already due this frame, so two activations scheduled close
        // together both call OnActivate.
        while (_delays.Count > 0 && Time.time >= _delays.GetFirst())
        {
            Activate();
            _delays.RemoveFirst();
        }
        while (_deactivateDelays.Count > 0 && Time.time >= _deactivateDelays.GetFirst())
        {
            Deactivate();
            _deactivateDelays.RemoveFirst();
        }
    }

    protected virtual void OnActivate()
    {

    }

    protected virtual void OnDeactivate()
    {

    }

    public void Reset()
    {
        _delays.Clear();
        _deactivateDelays.Clear();
        _delayingActivate = false;
        _active = false;
        OnReset();
    }

    protected virtual void OnReset()
    {

    }
}
