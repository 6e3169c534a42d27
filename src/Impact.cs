/*
 * Plays a one-shot sprite pulse: Spawn moves it to a point with StartAlpha and StartScale, then
 * Update lowers alpha by AlphaSpeed per second and grows the scale until LifeTime seconds pass,
 * when the scale returns to StartScale and the effect stops.
 */
using UnityEngine;

public class Impact : MonoBehaviour {

	public float StartAlpha;
	public float AlphaSpeed;
	public float StartScale;
	public float TargetScale;
	public float ScaleSpeed;
	public float LifeTime;
	
	private float _spawnTime;
	public bool Activated = false;
	public float _curAlpha;
	private float _curScale;

	private float _deltaScale;
	
	private SpriteRenderer _spriteRenderer;
	
	void Start () {
		_spriteRenderer = GetComponent<SpriteRenderer>();
		// Scale growth per second, e.g. StartScale 1, TargetScale 3 and ScaleSpeed 0.5 give 1 per
		// second.
		_deltaScale = (TargetScale-StartScale) * ScaleSpeed;
	}

	public void Spawn(Vector3 pPos) {
		Activated = true;
		_spawnTime = Time.time;
		Color col = new Color(1f, 1f, 1f, StartAlpha);
		_spriteRenderer.color = col;
		_curAlpha = StartAlpha;
		_curScale = StartScale;
		transform.position = pPos;
	}
	
	void Update () {
		if(Activated) {
			_curAlpha -= AlphaSpeed * Time.deltaTime;
			Color col = new Color(1f, 1f, 1f, _curAlpha);
			_spriteRenderer.color = col;

			_curScale += _deltaScale * Time.deltaTime;
			Vector3 scale = new Vector3(_curScale, _curScale, 1f);
			transform.localScale = scale;

			if(Time.time >= _spawnTime + LifeTime) {
				Activated = false;
				_curAlpha = 0f;
				_curScale = StartScale;
				scale = new Vector3(_curScale, _curScale, 1f);
				transform.localScale = scale;
			}
		}
	}
}
