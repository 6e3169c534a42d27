/*
 * Shows a brief canvas effect where the ball enters the tap area. Spawn places it and sets it
 * white at StartAlpha and StartScale. Update then fades and grows it until LifeTime has passed,
 * and puts the scale back.
 */
using UnityEngine;

public class BallEnterTapAreaImpact : MonoBehaviour {
    public float StartAlpha;
    public float AlphaSpeed;
    public float StartScale;
    public float TargetScale;
    public float ScaleSpeed;
    public float LifeTime;
    public bool Activated;
    private float _spawnTime;

    public float _curAlpha;
    private float _curScale;
    private float _deltaScale;
    private CanvasRenderer _canvasRenderer;

    void Start()
    {
        _canvasRenderer = GetComponent<CanvasRenderer>();
        // The scale speed per second is the full change times ScaleSpeed, so growth takes
        // 1/ScaleSpeed seconds; StartScale 1 to 2 at ScaleSpeed 4 is 4 per second, done in 0.25
        // seconds.
        _deltaScale = (TargetScale - StartScale) * ScaleSpeed;
    }

    public void Spawn(Vector3 pPos)
    {
        Activated = true;
        _spawnTime = Time.time;
        Color c = new Color(1f, 1f, 1f, StartAlpha);
        _canvasRenderer.SetColor(c);
        _curAlpha = StartAlpha;
        _curScale = StartScale;
        transform.position = pPos;
    }

    private void Update()
    {
        if (Activated)
        {
            _curAlpha -= AlphaSpeed * Time.deltaTime;
            if (_curAlpha > 1f)
            {
                _curAlpha = 1f;
            }
            Color c = new Color(1f, 1f, 1f, _curAlpha);
            _canvasRenderer.SetColor(c);

            _curScale += _deltaScale * Time.deltaTime;

            // The cap only limits growth, so it assumes TargetScale is at least StartScale.
            if (_curScale >= TargetScale)
            {
                _curScale = TargetScale;
            }

            Vector3 scaleVec = new Vector3(_curScale, _curScale, 1f);
            transform.localScale = scaleVec;

            if (Time.time >= _spawnTime + LifeTime)
            {
                Activated = false;
                _curAlpha = 0f;
                _curScale = StartScale;
                scaleVec = new Vector3(_curScale, _curScale, 1f);
                transform.localScale = scaleVec;
            }
        }
    }
}
