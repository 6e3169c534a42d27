/*
 * Swaps a SpriteRenderer between BeginSprite and ChangeSprite on each activation and deactivates
 * itself at once; reset returns it to BeginSprite.
 */
using UnityEngine;

public class AutoChangeSprite : AutoAction
{
    public Sprite BeginSprite;
    public Sprite ChangeSprite;
    public SpriteRenderer _spriteRenderer;

    private bool _changed;

    protected override void OnReset()
    {
        _spriteRenderer.sprite = BeginSprite;
        _changed = false;
    }

    protected override void OnActivate()
    {
        if (_changed)
        {
            _spriteRenderer.sprite = BeginSprite;
        }
        else
        {
            _spriteRenderer.sprite = ChangeSprite;
        }

        // The flip after the swap makes activations alternate: first ChangeSprite, then
        // BeginSprite.
        _changed = !_changed;

        Deactivate();
    }

    void OnEnable()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }
}
