/*
 * While _rotating is on, rocks the object back and forth about Z between MinRot and MaxRot at
 * RotSpeed degrees per second. If StopAtTarget is set, it stops at whichever end it reaches.
 */
using UnityEngine;

public class ZRotate : MonoBehaviour {
	public float MinRot;
	public float MaxRot;
	public float RotSpeed;
	public bool RotatingClockwise = true;
	
	public bool StopAtTarget;		
	public bool _rotating;
	
	// Update is called once per frame
	void Update () {
		
		if(_rotating == true)
		{			
			if(RotatingClockwise == true)
			{				
				Quaternion qRot = transform.localRotation;
				qRot = Quaternion.Euler(qRot.eulerAngles + new Vector3(0, 0, RotSpeed * Time.deltaTime));
				transform.localRotation = qRot;							
				if( transform.localRotation.eulerAngles.z >= MaxRot	)
				{
					// The 10 degree window ignores the wrapped side. With MaxRot 2 and rising from
					// 358, z reads 359, which is at least 2 but 357 away, so it keeps turning.
					if(Mathf.Abs(transform.localRotation.eulerAngles.z - MaxRot) <= 10.0f)
					{
						transform.localRotation = Quaternion.Euler(0, 0, MaxRot);	
						// Reaching an end reverses the direction from the next frame.
						RotatingClockwise = false;	
						
						if(StopAtTarget == true)
						{
							EndRotating();
						}
					}
				}
			} else
			{
				Quaternion qRot = transform.localRotation;
				qRot = Quaternion.Euler(qRot.eulerAngles - new Vector3(0, 0, RotSpeed * Time.deltaTime));
				transform.localRotation = qRot;						
				if( transform.localRotation.eulerAngles.z <= MinRot	)
				{
					if(Mathf.Abs(transform.localRotation.eulerAngles.z - MinRot) <= 10.0f)
					{
						transform.localRotation = Quaternion.Euler(0, 0, MinRot);
						RotatingClockwise = true;
						
						if(StopAtTarget == true)
						{
							EndRotating();
						}
					}
				}
			}				
		}
	}
	
	public void StartRotating()
	{
		_rotating = true;
	}
	
	public void EndRotating()
	{
		_rotating = false;
	}

	public void Reset()
	{
		// Sets the world rotation, not the local one, back to identity.
		transform.rotation = Quaternion.identity;
	}
}
