/*
 * Flips a UI element half a turn and back. StartForward lowers the target by 180 degrees, and
 * Update turns toward it at Speed degrees per second. On reaching an angle that is not a multiple
 * of 360, it waits 2.25 seconds and then calls Reset for another 180-degree turn.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	//Variables
	public float		CurrentRot;
	public float		TargetRot;

	public float		Speed;

	public bool			Rotated;
	public bool			Rotating;
	public bool			Forward;

	float				_delayStart;
	float				_delay;

	bool				_delayWait;

	RectTransform		_rTransform;

	//Subroutines
	void Start()
	{
		_rTransform = GetComponent<RectTransform>();
	}

	public void StartForward()
	{
		Rotating = true;
		Forward = true;
		TargetRot -= 180;
	}

	public void Reset()
	{
		// In C#, -180 % 360 is -180, not zero, so after one flip Reset turns on to -360, and then
		// stops.
		if(TargetRot % 360 != 0)
		{
			TargetRot -= 180;
			Rotating = true;
		}
	}

	void Update()
	{
		if(_delayWait && (Time.time >= _delayStart + _delay))
		{
			_delayWait = false;
		
			Reset();
		}


		if(Rotating)
		{
			CurrentRot -= Speed * Time.deltaTime;

			// The angle only decreases, so a target above CurrentRot is reached and snapped to on
			// the first frame.
			if(CurrentRot <= TargetRot)
			{
				CurrentRot = TargetRot;
				Rotating = false;

				//Figure out when to set delay
				if(TargetRot % 360 != 0)
				{
					_delay = 2.25f;
					_delayWait = true;
					_delayStart = Time.time;
				}
			}

			//Apply rotation
			_rTransform.rotation = Quaternion.Euler(0, 0, CurrentRot);
		}
	}
}
