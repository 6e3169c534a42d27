/*
 * Sets a bar's difficulty by level, driving a StepTransform plus the MovingPlatform and ZRotate on
 * the same object. Level 0 puts everything back, and each higher level changes only a few
 * settings. Stepping up through LevelUp therefore builds on earlier levels, while LoadLevel
 * straight to a number applies just that level's changes.
 */
using UnityEngine;

public class VerticalBar : MonoBehaviour {
	
	public StepTransform Bar;
	
	public int Level;
	
	private MovingPlatform _movingPlatform;
	private ZRotate _zRotate;
	// Use this for initialization
	void Start () {
		// LoadLevel uses these components, so it needs Start to have run first.
		_movingPlatform = GetComponent<MovingPlatform>();
		_zRotate = GetComponent<ZRotate>();
	}
	
	public void LevelUp()
	{
		LoadLevel(++Level);
	}
	
	public void LoadLevel(int pNum)
	{
		Level = pNum;
		
		// A number with no case, such as 8, changes nothing but Level.
		switch(pNum)
		{
			case 0:
				Bar.MoveSpeed = 800.0f;
				Bar.ScaleSpeed = 4.0f;
				
				Bar.TargetScale = new Vector3(1, 2.25f, 1);
				Bar.TargetPosition = new Vector3(0, 50, 0);
				
				_movingPlatform.EndMove();
				transform.localPosition = new Vector3(0, 405, 0);
				
				_movingPlatform.Speed = 50;
				
				_movingPlatform.StartPos = new Vector2(800, -100);
				_movingPlatform.EndPos = new Vector2(800, -350);
				
				_zRotate.EndRotating();
				_zRotate.Reset();
			break;
			
			case 1:				
				Bar.MoveSpeed = 100.0f;
				Bar.ScaleSpeed = 0.5f;
				
				Bar.TargetScale = new Vector3(1, 1.5f, 1);
				Bar.TargetPosition = new Vector3(0, 200, 0);
			break;
			
			case 2:
				Bar.TargetScale = new Vector3(1, 1, 1);
				Bar.TargetPosition = new Vector3(0, 100, 0);
			break;
			
			case 3:
				_movingPlatform.BeginMove();
			break;
			
			case 4:
				_movingPlatform.Speed = 100;
			break;
			
			case 5:
				_movingPlatform.StartPos = new Vector2(800, -50);
				_movingPlatform.EndPos = new Vector2(800, -500);
			break;
			
			case 6:										
				// Angles are in 0 to 360 Euler form, so 358 to 2 is a swing of two degrees each
				// side of zero.
				_zRotate.MinRot = 358;
				_zRotate.MaxRot = 2;
				_zRotate.RotSpeed = 2;
				_zRotate.StartRotating();
			break;
			
			case 7:				
				_zRotate.MinRot = 355;
				_zRotate.MaxRot = 5;
				_zRotate.RotSpeed = 5;				
			break;
		}
	}
	
	public void Reset()
	{
		Level = 0;
		LoadLevel(0);
	}
}
