/*
 * Fades a sprite's alpha toward TargetAlpha at a steady rate of Speed alpha units per second.
 * ChangeForward or ChangeBackward sets up a fade from the sprite's current alpha and turns
 * Changing on. Update then steps the alpha each frame and snaps it to the target once the computed
 * end time passes.
 */
using UnityEngine;

public class SpriteAlphaChange : MonoBehaviour
{
	public SpriteRenderer ToChange;
	public float TargetAlpha;	
	public float Speed;
	
	public bool Changing;
	public bool Forward;
	
	public float _curAlpha;
	public float _startAlpha;
	public float _deltaAlpha;
	
	public float _endTime;
	public float _deltaEnd;
	
	void Start()
	{
		_startAlpha = ToChange.color.a;
		_curAlpha = _startAlpha;
		
		float diff = Mathf.Abs(TargetAlpha - _startAlpha);
	
		float totalTime = diff / Speed;
		
		_deltaAlpha = (TargetAlpha - _startAlpha) / totalTime;
	}
	
	public void ChangeForward()
	{
		_startAlpha = ToChange.color.a;
		
		Changing = true;
		Forward = true;	
		
		_deltaEnd = (TargetAlpha - ToChange.color.a) / Speed;		
		_endTime = Time.time + (Mathf.Abs(TargetAlpha - ToChange.color.a) / Speed);
		
		float diff = Mathf.Abs(TargetAlpha - ToChange.color.a);
	
		float totalTime = diff / Speed;
		
		// Example: alpha 1, TargetAlpha 0 and Speed 2 give 0.5 seconds and a rate of -2 per
		// second, so the sign carries the direction.
		_deltaAlpha = (TargetAlpha - ToChange.color.a) / totalTime;
	}
	
	public void ChangeBackward()
	{
		_startAlpha = ToChange.color.a;
		
		Changing = true;
		Forward = false;
		
		_deltaEnd = (TargetAlpha - ToChange.color.a) / Speed;		
		_endTime = Time.time + (Mathf.Abs(TargetAlpha - ToChange.color.a) / Speed);
		
		float diff = Mathf.Abs(TargetAlpha - ToChange.color.a);
	
		float totalTime = diff / Speed;
		
		_deltaAlpha = (TargetAlpha - ToChange.color.a) / totalTime;
	}
	
	void Update()
	{
		if(Changing == true)
		{
			if(Forward == true)
			{				
				_curAlpha += _deltaAlpha * Time.deltaTime;
				// Time, not alpha, ends the fade, so any overshoot on the last frame is removed by
				// snapping to the target.
				if(Time.time >= _endTime)
				{
					_curAlpha = TargetAlpha;
					Changing = false;
				}
			} else //backwards
			{				
				_curAlpha += _deltaAlpha * Time.deltaTime;
				if(Time.time >= _endTime)
				{
					_curAlpha = TargetAlpha;
					Changing = false;
				}
			}
			
			Color color = ToChange.color;
			color.a = _curAlpha;
			ToChange.color = color;
		}
	}
}
