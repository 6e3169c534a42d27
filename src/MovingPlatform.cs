/*
 * After BeginMove, moves the object up and down at Speed between EndPos.y and StartPos.y, starting
 * downward and changing only y. Direction flips only after a bound is crossed, so the object can
 * go up to one frame's step past it, and EndMove keeps the current direction for the next
 * BeginMove.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	public Vector2 StartPos;
	public float YMovement;
	public Vector2 EndPos;
	public float Speed;

	private bool _started;

	private bool _movingDown = true;

	void Start () {
		
	}
	
	void Update () {
		if(_started) {
			if(_movingDown) {
				Vector2 pos = transform.position;
				pos.y -= Speed * Time.deltaTime;
				transform.position = pos;
				if(transform.position.y <= EndPos.y) {
					_movingDown = false;
				}
			} else {
				Vector2 pos = transform.position;
				pos.y += Speed * Time.deltaTime;
				transform.position = pos;
				if(transform.position.y >= StartPos.y) {
					_movingDown = true;
				}
			}
		}
	}

	public void BeginMove() {
		_started = true;
	}

	public void EndMove() {
		_started = false;
	}
}
