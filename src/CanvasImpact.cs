/*
 * Plays a short fade-and-scale effect on a UI element at a given position. Spawn sets the starting
 * alpha, scale and position and marks the effect active. Update then lowers alpha and changes
 * scale each frame until LifeTime seconds have passed. After that it restores StartScale and stays
 * idle until the next Spawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasImpact : MonoBehaviour {

    public float StartAlpha;
    public float AlphaSpeed;
    public float StartScale;
    public float TargetScale;
    public float ScaleSpeed;
    public float LifeTime;
    public bool Activated;

    float _spawnTime;
    public float _curAlpha;
    float _curScale;
    float _deltaScale;

    //Reference to the canvas renderer
    CanvasRenderer _canvasRenderer;

	// Use this for initialization
	void Start ()
    {
        _canvasRenderer = GetComponent<CanvasRenderer>();

        // Scale change per second; e.g. StartScale 1, TargetScale 2 and ScaleSpeed 2 give 2 per
        // second. Scale is not clamped at TargetScale, so where it ends depends on LifeTime.
        _deltaScale = (TargetScale - StartScale) * ScaleSpeed;
    }

    //Called from the thorwer
    public void Spawn(Vector3 pPos)
    {
        Activated = true;
        _spawnTime = Time.time;

        Color col = new Color(1f, 1f, 1f, StartAlpha);
        _canvasRenderer.SetColor(col);
        _curAlpha = StartAlpha;
        _curScale = StartScale;

        transform.position = pPos;
    }

	// Update is called once per frame
	void Update ()
    {
        if (Activated)
        {
            _curAlpha -= AlphaSpeed * Time.deltaTime;

            // Keeps alpha at most 1, which matters when StartAlpha is above 1 or AlphaSpeed is
            // negative.
            if (_curAlpha > 1f)
                _curAlpha = 1f;

            Color col = new Color(1f, 1f, 1f, _curAlpha);
            _canvasRenderer.SetColor(col);

            _curScale += _deltaScale * Time.deltaTime;
            Vector3 tempScale = new Vector3(_curScale, _curScale, 1f);
            transform.localScale = tempScale;

            if (Time.time >= _spawnTime + LifeTime)
            {
                Activated = false;
                _curAlpha = 0f;
                _curScale = StartScale;
                tempScale = new Vector3(_curScale, _curScale, 1f);
                transform.localScale = tempScale;
            }
        }
	}
}
