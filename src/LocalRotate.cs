/*
 * Swings the object's local z rotation between its angle at the first Begin and that angle plus
 * DeltaRotation, one leg per Begin. The first Begin captures and wraps both endpoints, and every
 * Begin made while idle sets the turn rate _deltaRot and the arc still to cover, _leftToMove.
 * Update turns by _deltaRot per second and counts down the arc. At the end of the arc it snaps to
 * the endpoint, stops and flips _otherDir, so the next Begin runs the leg in reverse.
 */
using UnityEngine;

public class LocalRotate : MonoBehaviour {

	public bool ChangeRotation;
	public float DeltaRotation;
	public float RotationSpeed;
	public bool ShortWay; // If set to true the rotation will be shorter

	public bool StopAtTarget;

	public float _startRot;
	public float _maxRot;
	private bool _rotInit = false;
	public float _rotTime;
	private float _curTime;
	public float _deltaRot;
	public float _endTime;
	public float _checkTime;

	private bool _otherDir = false;

	public float Test;

	public float curAngle;

	private bool _active = false;
	private float _startTime;

	private bool _sign;

	public float _leftToMove;

	void Awake() {
	}

	public void Begin() {
		if(!_rotInit) {
			_sign = NewtHelper.CalcShortestRotDirection(_startRot, _maxRot);
			_startTime = Time.time;
			_rotInit = true;
			_startRot = transform.localRotation.eulerAngles.z;
			_maxRot = _startRot+DeltaRotation;

			// Wraps the target into [0, 360): a start of 350 plus 30 gives 20, and a start of 10
			// minus 30 gives 340.
			if(_maxRot < 0f) {
				_maxRot = _maxRot+360f;
			} else {
				_maxRot = _maxRot%360f;
			}

			// deltaRot1 is the direct gap between the wrapped angles and deltaRot2 is the way
			// round the other side; for 350 and 20 they are 330 and 30.
			float deltaRot1 = Mathf.Abs(_maxRot-_startRot);
			float deltaRot2 = 360f-deltaRot1;

			bool sign = NewtHelper.CalcShortestRotDirection(_startRot, _maxRot);

			// ShortWay picks deltaRot1 and its absence picks deltaRot2. Either way _deltaRot has
			// magnitude RotationSpeed, e.g. an arc of 30 at 90 per second gives _rotTime 0.33 s.
			// Its sign follows NewtHelper's direction test.
			if(!sign) { // RIGHT
				if(!ShortWay) {
					_rotTime = deltaRot2/RotationSpeed;
					_deltaRot = deltaRot2/_rotTime;
					_leftToMove = deltaRot2;
					Debug.Log("right long");
				} else {
					_rotTime = deltaRot1/RotationSpeed;
					_deltaRot = deltaRot1/_rotTime * -1f;
					_leftToMove = deltaRot1;
					Debug.Log("right short");
				}
			} else {
				if(!ShortWay) {
					_rotTime = deltaRot2/RotationSpeed;
					_deltaRot = deltaRot2/_rotTime * -1f;
					_leftToMove = deltaRot2;
					Debug.Log("left long");
				} else {
					_rotTime = deltaRot1/RotationSpeed;
					_deltaRot = deltaRot1/_rotTime;
					_leftToMove = deltaRot1;
					Debug.Log("left short");
				}
			}
		}

		// Each start while idle resets _leftToMove to the full arc, so the return leg covers it
		// again; calls made while active change nothing.
		if(!_active) {
			_active = true;
			
			float deltaRot1 = Mathf.Abs(_maxRot-_startRot);
			float deltaRot2 = 360f-deltaRot1;
			
			bool sign = NewtHelper.CalcShortestRotDirection(_startRot, _maxRot);

			if(!sign) { // RIGHT
				if(!ShortWay) {
					_rotTime = deltaRot2/RotationSpeed;
					_deltaRot = deltaRot2/_rotTime;
					_leftToMove = deltaRot2;
					Debug.Log("right long");
				} else {
					_rotTime = deltaRot1/RotationSpeed;
					_deltaRot = deltaRot1/_rotTime * -1f;
					_leftToMove = deltaRot1;
					Debug.Log("right short");
				}
			} else {
				if(!ShortWay) {
					_rotTime = deltaRot2/RotationSpeed;
					_deltaRot = deltaRot2/_rotTime * -1f;
					_leftToMove = deltaRot2;
					Debug.Log("left long");
				} else {
					_rotTime = deltaRot1/RotationSpeed;
					_deltaRot = deltaRot1/_rotTime;
					_leftToMove = deltaRot1;
					Debug.Log("left short");
				}
			}
		}
	}

	public void End() {
		_active = false;
	}
	
	void Update () {
		if(_active) {
			Quaternion rot = transform.localRotation;
			curAngle = rot.eulerAngles.z;

			if(_otherDir) {
				curAngle -= _deltaRot * Time.deltaTime;
			} else {
				curAngle += _deltaRot * Time.deltaTime;
			}

			_leftToMove -= Mathf.Abs(_deltaRot) * Time.deltaTime;

			curAngle = curAngle%360f;

			if(curAngle < 0f) {
				curAngle = curAngle+360f;
			}

			// The last step can overshoot, so the angle snaps to this leg's exact endpoint.
			if(_leftToMove <= 0f) {
				if(_otherDir) {
					curAngle = _startRot;
					End();
				} else {
					curAngle = _maxRot;
					End();
				}
				_active = false;
				_otherDir = !_otherDir;
			}

			rot = Quaternion.Euler(0f, 0f, curAngle);
			transform.localRotation = rot;
		}
	}
}
