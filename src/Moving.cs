/*
 * Moves the object in a straight line, at Speed units per second, between its position at Start
 * and that position plus DeltaPos. AutoBackward turns it back at the end, and Repeat turns it
 * forward again at the start, so the two together loop. With UseAlphaChange set, each leg fades
 * Changes toward 1 and Changes2 toward 0 when going forward, and the reverse when going back. The
 * Delay variants mark the move as started but hold both the motion and the fades until the delay
 * has passed.
 */
using UnityEngine;

public class Moving : MonoBehaviour {

	public Vector2 DeltaPos;
	public float Speed;
	public bool AutoStart;
	public bool AutoBackward;
	public bool Repeat;

	public bool UseAlphaChange;

	public AlphaChange[] Changes;
	public SpriteAlphaChange[] Changes2;

	private bool _started;
	private Vector2 _startPos;
	private Vector2 _endPos;
	private Vector2 _deltaPosNorm;

	private float _delayStart;
	private float _delay;
	private bool _delayWait;

	private bool _forward = true;

	private Vector2 pos = Vector2.zero;

	/// <summary>
	/// Snaps back to the captured start and stops; _forward keeps its last value.
	/// </summary>
	public void Reset() {
		_delayWait = false;
		_started = false;
		transform.position = _startPos;
	}

	/// <summary>
	/// Recaptures start and end from the current position, and starts the move again if AutoStart
	/// is set.
	/// </summary>
	public void ResetStart() {
		Start();
	}

	private void Start () {
		_startPos = transform.position;
		_endPos = _startPos + DeltaPos;
		_deltaPosNorm = DeltaPos.normalized;
		if(AutoStart) { BeginMove(); }
	}
	
	private void Update () {
		// While waiting, the motion branch is skipped; the fades run in the frame the delay ends,
		// and motion begins the next frame.
		if(_delayWait) {
			if(Time.time >= _delayStart + _delay) {
				_delayWait = false;
				if(_forward) {
					if(UseAlphaChange) {
						for(int i = 0; i < Changes.Length ; i++) {
							Changes[i].TargetAlpha = 1f;
							Changes[i].ChangeForward();
						}
						for(int i = 0; i < Changes2.Length ; i++) {
							Changes2[i].TargetAlpha = 0f;
							Changes2[i].ChangeForward();
						}
					}
				} else {
					if(UseAlphaChange) {
						for(int i = 0; i < Changes.Length ; i++) {
							Changes[i].TargetAlpha = 0f;
							Changes[i].ChangeBackward();
						}
						for(int i = 0; i < Changes2.Length ; i++) {
							Changes2[i].TargetAlpha = 1f;
							Changes2[i].ChangeBackward();
						}
					}
				}
			}
		} else if(_started) {
			if(_forward) {
				// If the endpoint is closer than one frame's step, the object snaps there instead
				// of passing it; at Speed 100 and 0.02 s the step is 2 units.
				if((_endPos - (Vector2)transform.position).magnitude < Speed * Time.deltaTime) {
					pos = _endPos;
					if(AutoBackward) {
						_forward = false;
					} else { EndMove(); }
				} else {
					pos = transform.position;
					pos += _deltaPosNorm * Speed * Time.deltaTime;
				}
				// Assigning a Vector2 to the position sets z to 0.
				transform.position = pos;
			} else {
				if((_startPos - (Vector2)transform.position).magnitude < Speed * Time.deltaTime) {
					pos = _startPos;
					if(Repeat) {
						_forward = true;
					} else { EndMove(); }
				} else {
					pos = transform.position;
					pos -= _deltaPosNorm * Speed * Time.deltaTime;
				}
				transform.position = pos;
			}
		}
	}

	public void MoveForward() {
		_started = true;
		_forward = true;
		if(UseAlphaChange) {
			for(int i = 0; i < Changes.Length ; i++) {
				Changes[i].TargetAlpha = 1f;
				Changes[i].ChangeForward();
			}
			for(int i = 0; i < Changes2.Length ; i++) {
				Changes2[i].TargetAlpha = 0f;
				Changes2[i].ChangeForward();
			}
		}
	}

	public void MoveBackward() {
		_started = true;
		_forward = false;
		if(UseAlphaChange) {
			for(int i = 0; i < Changes.Length ; i++) {
				Changes[i].TargetAlpha = 0f;
				Changes[i].ChangeBackward();
			}
			for(int i = 0; i < Changes2.Length ; i++) {
				Changes2[i].TargetAlpha = 1f;
				Changes2[i].ChangeBackward();
			}
		}
	}

	public void MoveForwardDelay(float pDelay) {
		_delayWait = true;
		_delay = pDelay;
		_delayStart = Time.time;
		_started = true;
		_forward = true;
	}

	public void MoveBackwardDelay(float pDelay) {
		_delayWait = true;
		_delay = pDelay;
		_delayStart = Time.time;
		_started = true;
		_forward = false;
	}

	public void BeginMove() {
		_started = true;
	}

	public void EndMove() {
		_started = false;
	}
}
